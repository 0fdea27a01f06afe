using UnityEngine;

/// <summary>
/// A monster in a scene: a battle enemy or a player's pet. A pet goes with its owner's level.
/// </summary>
public class MonsterBehaviour : Creature
{
    public Monster monster { get; set; }
    public int level { get; set; }
    public bool isPet { get; set; }
    /// <summary>
    /// The pet's evolution, an index into PetMgr.kBoostInfo.
    /// </summary>
    public int boostLevel { get; set; }

    public int id { get { return monster.id; } }
    public MonsterRace race { get { return monster.race; } }
    public MonsterRank rank { get { return monster.rank; } }
    public Spell.Element element { get { return monster.element; } }
    public bool catchable { get { return monster.catchable; } }

    /// <summary>
    /// Loads the monster's model and spells and sets it up at the level.
    /// </summary>
    public void Create(Monster monster, int level)
    {
        this.monster = monster;
        GameObject model = Instantiate(Resources.Load(monster.model, typeof(GameObject))) as GameObject;
        model.transform.parent = transform;
        Utility.ResetLocalTransform(model.transform);

        SpellDatabase db = GO.Get<SpellDatabase>();
        foreach (int id in monster.spells) {
            spells.Add(new PlayerSpell { spell = db.GetById(id) });
        }
        SetLevel(level);
        InitializeAttributes();
    }

    public void SetLevel(int level)
    {
        this.level = level;
    }

    public override void InitializeAttributes()
    {
        MonsterInfo info = GO.Get<MonsterTemplate>().GetMonsterInfo(level);
        healthTotal = info.health;
        health = healthTotal;
        damage = info.damage;
        armor = info.armor;
        critical = monster.critical;
        resist = monster.resist;
    }

    public void PlayIdleAnim()
    {
        PlayAnim("Idle");
    }

    public void PlayBlockForPlayerAnim()
    {
        PlayAnim("BlockForPlayer");
    }

    public void PlayBlockForAIAnim()
    {
        PlayAnim("BlockForAI");
    }

    void PlayAnim(string name)
    {
        Animation anim = GetComponentInChildren<Animation>();
        if (anim != null) {
            anim.Play(name);
        }
    }
}

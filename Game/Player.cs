using UnityEngine;
using System.Collections.Generic;
using WWData;

/// <summary>
/// A wizard: the local player, an arena or friend opponent, or the tutorial's trainer. Energy,
/// stamina and hunt chances stop at their maximum.
/// </summary>
public class Player : Creature
{
    /// <summary>
    /// What one battle boost item adds to its attribute.
    /// </summary>
    static readonly float kBoostBonus = 0.2f;

    int m_Energy;
    int m_Stamina;
    int m_HuntChance;

    public string magicCode { get; set; }
    public string nickName { get; set; }
    public PlayerGender gender { get; set; }
    public int level { get; set; }
    public int exp { get; set; }
    public int gold { get; set; }
    public int crystal { get; set; }
    public int wizardPoint { get; set; }
    public int wpRank { get; set; }
    public int victoryBattleCount { get; set; }
    public int totalBattleCount { get; set; }
    public bool showHat { get; set; }

    public int energy
    {
        get { return m_Energy; }
        set { m_Energy = Mathf.Min(value, PlayerDefault.kMaxEnergy); }
    }

    public int stamina
    {
        get { return m_Stamina; }
        set { m_Stamina = Mathf.Min(value, PlayerDefault.kMaxStamina); }
    }

    public int huntChance
    {
        get { return m_HuntChance; }
        set { m_HuntChance = Mathf.Min(value, PlayerDefault.kMaxHuntChance); }
    }

    public float fireDamage { get; set; }
    public float iceDamage { get; set; }
    public float thunderDamage { get; set; }
    public float fireArmor { get; set; }
    public float iceArmor { get; set; }
    public float thunderArmor { get; set; }
    /// <summary>
    /// Extra experience from battles, as a fraction.
    /// </summary>
    public float expBonus { get; set; }

    /// <summary>
    /// armor with the worn items' armor, so an item put on shows at once.
    /// </summary>
    public float armorTotal
    {
        get {
            float total = armor;
            foreach (PlayerItem i in items) {
                if (i.weared) {
                    total += i.rawItem.armor;
                }
            }
            return total;
        }
    }

    public List<PlayerSpell> passiveSpells = new List<PlayerSpell>();
    public List<PlayerItem> items = new List<PlayerItem>();
    public List<PlayerGem> gems = new List<PlayerGem>();
    /// <summary>
    /// Indexed by SpecialItem.Type.
    /// </summary>
    public List<int> specialItemCounts { get; set; }
    /// <summary>
    /// first is a SpecialItem.Type, second the spot visits it still lasts.
    /// </summary>
    public List<IntValuePair> battleBoostItems = new List<IntValuePair>();
    public PlayerRenderer playerRenderer { get; private set; }

    #region Attributes

    /// <summary>
    /// Level template, then the worn items and their gems, the pet's boost and the battle boosts.
    /// Heals fully.
    /// </summary>
    public override void InitializeAttributes()
    {
        PlayerInfo info = GO.Get<PlayerTemplate>().GetPlayerInfo(level);
        healthTotal = info.health;
        armor = info.armor;
        damage = critical = resist = 0;
        fireDamage = iceDamage = thunderDamage = fireArmor = iceArmor = thunderArmor = 0;

        foreach (PlayerItem i in items) {
            if (i.weared) {
                healthTotal += i.rawItem.health;
                damage += i.rawItem.damage;
                critical += i.rawItem.critical;
                resist += i.rawItem.resist;
                foreach (PlayerItem.Slot s in i.slots) {
                    if (s.gem != null) {
                        AddGemEffect(s.gem.effect);
                    }
                }
            }
        }

        if (pet != null) {
            PetMgr.PetBoostInfo boost = PetMgr.kBoostInfo[pet.boostLevel];
            damage *= 1 + boost.dmgBonus[(int)pet.rank];
            critical += boost.crcBonus;
            resist += boost.resistBonus;
        }

        if (HasBattleBoostItem(SpecialItem.Type.MagicEnhance)) {
            damage *= 1 + kBoostBonus;
        }
        if (HasBattleBoostItem(SpecialItem.Type.ArmorEnhance)) {
            armor *= 1 + kBoostBonus;
        }
        if (HasBattleBoostItem(SpecialItem.Type.HealthEnhance)) {
            healthTotal *= 1 + kBoostBonus;
        }
        expBonus = HasBattleBoostItem(SpecialItem.Type.ExpEnhance) ? kBoostBonus : 0;

        health = healthTotal;
    }

    void AddGemEffect(Gem.Effect effect)
    {
        switch (effect.type) {
            case Gem.Effect.Type.Health: healthTotal += effect.value; break;
            case Gem.Effect.Type.Critical: critical += effect.value; break;
            case Gem.Effect.Type.FireDamage: fireDamage += effect.value; break;
            case Gem.Effect.Type.IceDamage: iceDamage += effect.value; break;
            case Gem.Effect.Type.ThunderDamage: thunderDamage += effect.value; break;
            case Gem.Effect.Type.FireArmor: fireArmor += effect.value; break;
            case Gem.Effect.Type.IceArmor: iceArmor += effect.value; break;
            case Gem.Effect.Type.ThunderArmor: thunderArmor += effect.value; break;
        }
    }

    #endregion

    #region Money and consumables

    public bool HasEnoughMoney(Item.Currency currency, int count)
    {
        return (currency == Item.Currency.GOLD ? gold : crystal) >= count;
    }

    /// <summary>
    /// Pays and returns true, or returns false and changes nothing when there is not enough.
    /// </summary>
    public bool PayMoney(Item.Currency currency, int count)
    {
        if (!HasEnoughMoney(currency, count)) {
            return false;
        }
        if (currency == Item.Currency.GOLD) {
            gold -= count;
        } else {
            crystal -= count;
        }
        return true;
    }

    public bool PayEnergy(int count)
    {
        if (energy < count) {
            return false;
        }
        energy -= count;
        return true;
    }

    public int GetSpecialItemCount(SpecialItem.Type type)
    {
        return specialItemCounts[(int)type];
    }

    public bool UseSpecialItem(SpecialItem.Type type, int count)
    {
        if (GetSpecialItemCount(type) < count) {
            return false;
        }
        specialItemCounts[(int)type] -= count;
        return true;
    }

    public bool HasBattleBoostItem(SpecialItem.Type type)
    {
        return battleBoostItems.Exists(b => b.first == (int)type && b.second > 0);
    }

    /// <summary>
    /// One spot visit used up of every battle boost; spent ones are dropped.
    /// </summary>
    public void ConsumeBattleBoostItemOnce()
    {
        foreach (IntValuePair b in battleBoostItems) {
            b.second--;
        }
        battleBoostItems.RemoveAll(b => b.second <= 0);
    }

    #endregion

    #region Spells, items and gems

    /// <summary>
    /// Learns the spell at the level, an index into its levels, or sets the level of one known.
    /// Passive spells go to passiveSpells.
    /// </summary>
    public void AddSpell(Spell spell, int level, float damageFactor)
    {
        List<PlayerSpell> list = spell.passive ? passiveSpells : spells;
        PlayerSpell playerSpell = list.Find(s => s.spell.id == spell.id);
        if (playerSpell == null) {
            playerSpell = new PlayerSpell { spell = spell };
            list.Add(playerSpell);
        }
        playerSpell.level = level;
        playerSpell.damageFactor = damageFactor;
    }

    /// <summary>
    /// Takes flat id, level pairs; ids missing from SpellDatabase are skipped.
    /// </summary>
    public void AddSpells(List<int> spellList)
    {
        SpellDatabase db = GO.Get<SpellDatabase>();
        for (int i = 0; i + 1 < spellList.Count; i += 2) {
            Spell spell = db.GetById(spellList[i]);
            if (spell != null) {
                AddSpell(spell, spellList[i + 1], 1f);
            }
        }
    }

    public void AddItem(PlayerItem item)
    {
        items.Add(item);
    }

    public PlayerItem GetItem(int id)
    {
        return items.Find(i => i.rawItem.id == id);
    }

    /// <summary>
    /// Wears the first item of that id and takes off the one worn in its place.
    /// </summary>
    public void EquipItem(int id)
    {
        PlayerItem item = GetItem(id);
        foreach (PlayerItem i in items) {
            if (SamePlace(i.rawItem.type, item.rawItem.type)) {
                i.weared = false;
            }
        }
        item.weared = true;
    }

    static bool SamePlace(Item.Type a, Item.Type b)
    {
        return a == b || (a >= Item.Type.Wand && b >= Item.Type.Wand);
    }

    public void RemoveAllItem()
    {
        items.Clear();
    }

    public void AddGem(Gem gem)
    {
        AddMultiGem(gem, 1);
    }

    /// <summary>
    /// Adds to the count of that gem; a null gem, one missing from GemDatabase, is left out.
    /// </summary>
    public void AddMultiGem(Gem gem, int count)
    {
        if (gem == null) {
            return;
        }
        PlayerGem playerGem = gems.Find(g => g.rawGem.id == gem.id);
        if (playerGem == null) {
            gems.Add(new PlayerGem { rawGem = gem, count = count });
        } else {
            playerGem.count += count;
        }
    }

    /// <summary>
    /// Takes one gem of that id; the last one leaves the list.
    /// </summary>
    public void RemoveGem(int id)
    {
        PlayerGem playerGem = gems.Find(g => g.rawGem.id == id);
        if (playerGem != null && --playerGem.count <= 0) {
            gems.Remove(playerGem);
        }
    }

    #endregion

    #region Look

    /// <summary>
    /// A new look for the gender, drawn with the worn items.
    /// </summary>
    public void CreateRenderer()
    {
        if (playerRenderer != null) {
            Destroy(playerRenderer.gameObject);
        }
        GameObject go = new GameObject("Renderer");
        go.transform.parent = transform;
        Utility.ResetLocalTransform(go.transform);
        playerRenderer = go.AddComponent<PlayerRenderer>();
        RefreshRenderer();
    }

    /// <summary>
    /// Draws the worn items again after a change.
    /// </summary>
    public void RefreshRenderer()
    {
        playerRenderer.Render(this);
    }

    #endregion
}

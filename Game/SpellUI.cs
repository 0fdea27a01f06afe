/*
 * Shows one spell's learned level and its selection. Start looks the spell up by spellId and finds
 * the local player's level in the passive or the active list. A tap deselects every icon,
 * activates this one and asks SpellUIManager to show its info.
 */
using UnityEngine;

/// <summary>
/// One spell's icon in the spell book. level indexes spell.levels, -1 while the spell is not learned.
/// </summary>
public class SpellUI : MonoBehaviour
{
    public int spellId;
    public Spell spell;
    public int level;
    public bool maxLevel;
    public UIButton button;
    public SpriteText levelLabel;

    void Start()
    {
        Player player = GO.Get<PlayerManager>().localPlayer;
        spell = GO.Get<SpellDatabase>().GetById(spellId);
        PlayerSpell learned = (spell.passive ? player.passiveSpells : player.spells).Find(s => s.spell.id == spellId);
        level = learned != null ? learned.level : -1;
        UpdateLevel();
        button.SetValueChangedDelegate(OnTap);
    }

    public void LevelUp()
    {
        level++;
        UpdateLevel();
    }

    public void DeSelect()
    {
        button.SetControlState(UIButton.CONTROL_STATE.NORMAL);
    }

    void OnTap(IUIObject obj)
    {
        // FindObjectsOfType includes this icon too, so it is deselected first and then set active
        // below.
        foreach (SpellUI icon in FindObjectsOfType(typeof(SpellUI)))
        {
            icon.DeSelect();
        }
        button.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
        GO.Get<SpellUIManager>().ShowSpellInfo(this);
    }

    void UpdateLevel()
    {
        SpellUIManager ui = GO.Get<SpellUIManager>();
        // For a spell with 3 levels, level 2 is the maximum and the label reads 3. A level of -1
        // shows an empty label.
        maxLevel = level == spell.levels.Count - 1;
        levelLabel.Text = level < 0 ? string.Empty : System.Convert.ToString(level + 1);
        levelLabel.SetColor(maxLevel ? ui.spellMaxLevelTxtColor : ui.spellLevelTxtColor);
    }
}

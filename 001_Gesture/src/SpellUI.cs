using UnityEngine;

public class SpellUI : MonoBehaviour
{
    public int spellId;
    public Spell spell;
    public int level;
    public bool maxLevel;

    public void LevelUp()
    {
    }

    public void DeSelect()
    {
    }
}

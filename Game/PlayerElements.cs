/*
 * Keeps a player's row of spell elements. There is a current list, filled up to a slot count
 * derived from the player's spell total, and a queue of next elements. ReloadNextElements moves
 * the queue into free slots and refills it with random spells, or with fixed spells in the
 * tutorial. ConsumeElement removes every element of one spell and scores a bonus from how many
 * matched in total and from the longest unbroken run of them. Icons are created, animated and
 * destroyed only for the local player, so for others each icon stays null. The player property
 * must be set first, since it fixes the slot count and the spell pools used by random draws.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerElements : MonoBehaviour
{
    public GameObject[] chainEffects;

    private Player m_Player;
    private bool m_ElementsInitialized = false;
    private List<Element> m_CurrentElements = new List<Element>();
    private List<Element> m_NextElements = new List<Element>();
    private int m_TotalElements = 0;
    private bool m_IsLocalPlayer = false;
    private List<PlayerSpell> m_SpecialSpells, m_NonSpecialSpells;

    // counts
    #region Element count table
    // fewer than 5 spells have 5 elements
    // 5 spells have 6 elements
    // 6 or 7 spells have 7 elements
    // 8 or 9 spells have 8 elements
    // 10 to 12 spells have 9 elements
    // 13 to 16 spells have 10 elements
    // 17 to 21 spells have 12 elements
    // 22 to 99 spells have 14 elements
    public static readonly int [,] kElementsCount = new int [,] {
        {3, 5}, {5, 6}, {6, 7}, {8, 8},
        {10, 9}, {13, 10}, {17, 12}, {22, 14},
        {100, 100} // only the upper bound of the row before; its slot count is never used
    };
    #endregion

    #region Bonus table

    /// <summary>
    /// Bonus added for the number of matching elements, indexed by that count clamped to 6; for
    /// example 4 matches add 0.5.
    /// </summary>
    public static readonly float [] kBonusByComboCount = new float [] {
        0, 0, 0.1f, 0.2f,   // 0, 1, 2, 3,
        0.5f, 0.9f, 1.5f    // 4, 5, 6
    };

    /// <summary>
    /// Bonus added for the longest unbroken run of matching elements, indexed the same way; a run
    /// of 3 adds 0.5.
    /// </summary>
    public static readonly float [] kBonusByChainCount = new float [] {
        0, 0, 0.2f, 0.5f,   // 0, 1, 2 ,3
        1f, 2f, 3f          // 4, 5, 6
    };
    #endregion

    #region Inner Class

    /// <summary>
    /// One slot in the row: the player spell it stands for and, for the local player only, its icon
    /// instance.
    /// </summary>
    public class Element
    {
        public PlayerSpell spell;
        public GameObject icon;
    }

    /// <summary>
    /// Scoring of one ConsumeElement call; combo is set back to 0 whenever the chain is longer than
    /// 1, though its share of bonus is kept.
    /// </summary>
    public class ConsumeResult
    {
        public int combo; // 0:no combo
        public int chain; // 0:no chain
        public float bonus;
    }
    #endregion



    public Player player {
        get { return m_Player; }
        // Derives the local-player flag, slot count and the two random-draw pools from value, so
        // it needs a non-null player; the pools are new lists built at assignment and do not
        // follow later spell changes.
        set
        {
            m_Player = value;
            m_IsLocalPlayer = (m_Player.type == CreatureType.PLAYER);
            m_TotalElements =  CalcTotalElementsCount(m_Player);

            // split spell into 2 lists for easier find and summon special spell.
            m_SpecialSpells = m_Player.spells.FindAll(i => i.spell.element == Spell.Element.Special);
            m_NonSpecialSpells = m_Player.spells.FindAll(i => i.spell.element != Spell.Element.Special);
        }
    }

    public List<Element> currentElements { get { return m_CurrentElements; } }
    public List<Element> nextElements { get { return m_NextElements; } }
    public int totalElement { get { return m_TotalElements; } }
    public bool initialed { get { return m_ElementsInitialized; } }


    /// <summary>
    /// Each row is {lowest spell count, slot count}. The row whose range [row[0], next row[0])
    /// holds the active plus passive spell count wins; the rows rise, so the first row whose next
    /// row's count is above it is that row, and fewer spells than the first row's count take the
    /// first row. Example: 7 spells fall in [6, 8) and get 7 slots, and 4 or fewer get 5.
    /// </summary>
    public static int CalcTotalElementsCount(Player p)
    {
        // Passive spells count toward the total as well as active ones.
        int count = p.spells.Count + p.passiveSpells.Count;
        for (int i = 0; i < kElementsCount.GetLength(0) - 1; i++) {
            if (count < kElementsCount[i + 1, 0]) {
                return kElementsCount[i, 1];
            }
        }
        // Reached only when the count is 100 or more, which matches no row.
        return 0;
    }

    /// <summary>
    /// On the first call after creation or ResetElements it seeds the row, otherwise it moves
    /// queued elements into free slots; either way it then queues a new batch and, for the local
    /// player, highlights runs.
    /// </summary>
    public void ReloadNextElements()
    {
        if (initialed) {

            // Free slots left in the row; queued elements beyond this count are discarded.
            int needCount = totalElement - currentElements.Count;

            if (nextElements.Count <= needCount) {
                currentElements.AddRange(nextElements);
                nextElements.Clear();
            }
            else {
                // Example: 2 free slots and 3 queued elements, so the first 2 join the row and the
                // third's icon shrinks over 0.6 s and is destroyed just after the tween ends.
                currentElements.AddRange(nextElements.GetRange(0, needCount));
                nextElements.RemoveRange(0, needCount);

                if (m_IsLocalPlayer) {
                    foreach(var e in nextElements) {
                        iTween.ScaleTo(e.icon, Vector3.zero, 0.6f);
                        Destroy(e.icon, 0.65f);
                    }
                }

                nextElements.Clear();
            }
        }
        else {
            // The tutorial seeds a fixed row by spell id, so CreateOneElement needs the player to
            // own ids 100 and 300.
            if (GO.Get<Tutorial>() != null) {
                currentElements.Add(CreateOneElement(100, m_IsLocalPlayer));
                currentElements.Add(CreateOneElement(300, m_IsLocalPlayer));
                currentElements.Add(CreateOneElement(100, m_IsLocalPlayer));
            }
            else {
                // Example: 7 slots seed 7 / 2 + 1 = 4 random elements.
                int needInitialElements = totalElement / 2 + 1; // Fill at leat half of slots.
                while(needInitialElements-- > 0) {
                    currentElements.Add(RandomOneElement(m_IsLocalPlayer));
                }
            }
            m_ElementsInitialized = true;
        }

        // The queue is refilled on every call, including the one that seeds the row.
        if (GO.Get<Tutorial>() != null) {
            nextElements.Add(CreateOneElement(300, m_IsLocalPlayer));
            nextElements.Add(CreateOneElement(200, m_IsLocalPlayer));
            nextElements.Add(CreateOneElement(300, m_IsLocalPlayer));
        }
        else {
            int needNextElements = PlayerDefault.kNextElementsCount;
            while(needNextElements-- > 0) {
                nextElements.Add(RandomOneElement(m_IsLocalPlayer));
            }
        }

        if (m_IsLocalPlayer) {
            AnimateChain();
        }
    }

    /// <summary>
    /// For each distinct spell in the row, fires the tween events on the icons of its longest
    /// unbroken run when that run has two or more elements.
    /// </summary>
    private void AnimateChain()
    {
        var spells = new List<Spell>();
        foreach(var e in currentElements) {
            if (!spells.Contains(e.spell.spell)) {
                spells.Add(e.spell.spell);
            }
        }

        foreach(var spell in spells) {
            var chain = FindLongestChain(spell);
            if (chain.Count > 1) {
                foreach(var e in chain) {
                    Utility.FireAllTweenEvent(e.icon, true);
                }
            }
        }
    }

    /// <summary>
    /// Returns the longest contiguous run of elements with the spell's id, or an empty list if none
    /// match. Ties keep the earliest run, since only a strictly longer run replaces it. Example: A
    /// A B A A A for A yields the last three.
    /// </summary>
    private List<Element> FindLongestChain(Spell spell)
    {
        var maxChain = new List<Element>();
        var chain = new List<Element>();

        foreach (var e in currentElements) {
            if (e.spell.spell.id == spell.id) {
                chain.Add(e);
            }
            else {
                if (chain.Count > maxChain.Count) {
                    maxChain.Clear();
                    maxChain.AddRange(chain);
                }
                chain.Clear();
            }
        }

        // and one last time
        if (chain.Count > maxChain.Count) {
            maxChain.Clear();
            maxChain.AddRange(chain);
        }

        return maxChain;
    }

    // wether element array contains a certain spell
    public bool HasElement(Spell spell)
    {
        // Matches by spell id, not by instance.
        return currentElements.FindAll(i => i.spell.spell.id == spell.id).Count > 0;
    }

    /// <summary>
    /// Example: row A A B A consuming A gives chain 2 (+0.2) and combo 3 (+0.2), so bonus is 0.4
    /// and combo is reported as 0. All three A elements are removed, not only the run.
    /// </summary>
    public ConsumeResult ConsumeElement(Spell spell)
    {
        ConsumeResult result = new ConsumeResult();

        // Find combo elements
        var combo = currentElements.FindAll(i => i.spell.spell.id == spell.id);

        // Find longest chain
        var chain = FindLongestChain(spell);

        // Calculate chain bonus
        result.chain = Mathf.Clamp(chain.Count, 0, kBonusByChainCount.Length - 1);
        result.bonus += kBonusByChainCount[result.chain];

        // Calculate combo bonus
        result.combo = Mathf.Clamp(combo.Count, 0, kBonusByComboCount.Length - 1);
        result.bonus += kBonusByComboCount[result.combo];

        if (chain.Count > 1) {
            result.combo = 0;

            if (m_IsLocalPlayer) {
                // show chain effect
                foreach (var e in chain) {
                    // The prefab is picked by the spell's element enum value, so chainEffects must
                    // be ordered and sized to match that enum.
                    Instantiate(chainEffects[(int)spell.element], e.icon.transform.position, Quaternion.identity);
                }
            }
        }

        // Remove elements
        foreach (var et in combo) {
            if (m_IsLocalPlayer) {
                iTween.ScaleTo(et.icon, Vector3.zero, 0.6f);
                Destroy(et.icon, 0.65f);
            }
            currentElements.Remove(et);
        }

        return result;
    }

    /// <summary>
    /// Destroys icons immediately and clears both lists; clearing the initialized flag makes the
    /// next ReloadNextElements seed a new row.
    /// </summary>
    public void ResetElements()
    {
        if (m_IsLocalPlayer) {
            foreach(var e in currentElements) {
                Destroy(e.icon);
            }

            foreach (var e in nextElements) {
                Destroy(e.icon);
            }
        }

        currentElements.Clear();
        nextElements.Clear();
        m_ElementsInitialized = false;
    }

    /// <summary>
    /// Looks the id up among the player's active spells only; if none has that id, indexing the
    /// empty FindAll result throws.
    /// </summary>
    PlayerElements.Element CreateOneElement(int spellId, bool createIcon)
    {
        PlayerElements.Element e = new PlayerElements.Element();
        e.spell = player.spells.FindAll(i => i.spell.id == spellId)[0];
        if (createIcon) {
            e.icon = Instantiate(e.spell.spell.icon) as GameObject;
        }
        return e;
    }

    Element RandomOneElement(bool createIcon)
    {
        Element e = new Element();
        e.spell = RandomOneSpell();
        if (createIcon) {
            e.icon = Instantiate (e.spell.spell.icon) as GameObject;
        }
        return e;
    }

    /// <summary>
    /// A roll up to 0.015 returns a new PlayerSpell for database id 404, not one from the player's
    /// lists. A roll up to 0.07 picks a special spell when any exist. Everything else, including
    /// that range when there are no specials, picks a non-special spell uniformly.
    /// </summary>
    PlayerSpell RandomOneSpell()
    {
        float rand = Random.Range(0.0f, 1.0f);
        if (rand <= 0.015f) {
            return new PlayerSpell() { spell = GO.Get<SpellDatabase>().GetById(404) };
        }
        if (m_SpecialSpells.Count > 0 && rand <= 0.07f) {
            return m_SpecialSpells[Random.Range(0, m_SpecialSpells.Count)];
        }
        else {
            return m_NonSpecialSpells[Random.Range(0, m_NonSpecialSpells.Count)];
        }
    }
}

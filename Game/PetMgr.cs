/*
 * Keeps a static, persisted list of owned pets (id, count, boost level) and derives bonuses and
 * catch odds from it. AddPet and RemovePet change counts and save at once, while Load replaces the
 * list from the save file. Element queries look each pet id up in MonsterDatabase. Static tables
 * hold the per-boost-level bonuses and the per-rank catch factors.
 */
using System.Collections.Generic;
using UnityEngine;
using WWData;

#region Static

public class PetMgr {
    public class PetBoostInfo {
        public int evoFruitCount;
        public float[] dmgBonus;
        public float crcBonus;
        public float resistBonus;
    }

    /// <summary>
    /// Row 0 has all-zero bonuses; each row's dmgBonus has five entries, the same length as
    /// kCatchFactor.
    /// </summary>
    public static readonly PetBoostInfo[] kBoostInfo = new [] {
        new PetBoostInfo {/* No boost */ dmgBonus = new float[5] },
        new PetBoostInfo {evoFruitCount = 1, dmgBonus = new []{0.2f, 0.22f, 0.24f, 0.27f, 0.3f}, crcBonus = 0.01f, resistBonus = 0.01f},
        new PetBoostInfo {evoFruitCount = 1, dmgBonus = new []{0.3f, 0.34f, 0.38f, 0.44f, 0.5f}, crcBonus = 0.02f, resistBonus = 0.02f},
        new PetBoostInfo {evoFruitCount = 1, dmgBonus = new []{0.4f, 0.46f, 0.52f, 0.61f, 0.7f}, crcBonus = 0.03f, resistBonus = 0.03f },
        new PetBoostInfo {evoFruitCount = 2, dmgBonus = new []{0.5f, 0.58f, 0.66f, 0.78f, 0.9f}, crcBonus = 0.04f, resistBonus = 0.04f },
        new PetBoostInfo {evoFruitCount = 2, dmgBonus = new []{0.6f, 0.70f, 0.80f, 0.95f, 1.1f}, crcBonus = 0.05f, resistBonus = 0.05f },
        new PetBoostInfo {evoFruitCount = 3, dmgBonus = new []{0.7f, 0.82f, 0.94f, 1.12f, 1.3f}, crcBonus = 0.06f, resistBonus = 0.06f },
        new PetBoostInfo {evoFruitCount = 4, dmgBonus = new []{0.8f, 0.94f, 1.08f, 1.29f, 1.5f}, crcBonus = 0.07f, resistBonus = 0.07f },
        new PetBoostInfo {evoFruitCount = 5, dmgBonus = new []{0.9f, 1.06f, 1.22f, 1.46f, 1.7f}, crcBonus = 0.08f, resistBonus = 0.08f },
        new PetBoostInfo {evoFruitCount = 6, dmgBonus = new []{1f,   1.18f, 1.36f, 1.63f, 1.9f}, crcBonus = 0.09f, resistBonus = 0.09f }
    };

    public static readonly float kCatchableHealthPercent = 0.3f;
    public static readonly float[] kCatchFactor = new[] { 0.6f, 0.5f, 0.4f, 0.3f, 0.2f };

    /// <summary>
    /// Holds at most one entry per id, since AddPet increments an existing entry instead of adding
    /// another.
    /// </summary>
    private static List<PetInfo> ms_Pets = new List<PetInfo>();

    public static float GetPetBonus(Spell.Element element) {
        // Example: three owned pet ids of that element give 3 * 0.005 = 0.015.
        return GetPetCount(element) * 0.005f; // 0.5%
    }

    public static void AddPet(int id) {
        // Only the first match is used; a new id starts with count 1.
        List<PetInfo> pets = ms_Pets.FindAll((p) => p.id == id);
        
        if (pets.Count > 0 ) {
            pets[0].count++;
        } else {
            ms_Pets.Add(new PetInfo() { id = id, count = 1 });
        }
        
        Save();
    }

    public static void RemovePet(int id) {
        List<PetInfo> pets = ms_Pets.FindAll((p) => p.id == id);
        // Unknown ids are ignored and nothing is saved; at zero the entry is removed, along with
        // its boost level.
        if (pets.Count > 0) {
            pets[0].count--;
            if (pets[0].count <= 0) {
                ms_Pets.Remove(pets[0]);
            }

            Save();
        }
    }

    public static int GetPetBoostLevel(int id) {
        List<PetInfo> pets = ms_Pets.FindAll((p) => p.id == id);
        if (pets.Count > 0) {
            return pets[0].boostLevel;
        }

        return 0;
    }
    
    /// <summary>
    /// Has no effect for an id that isn't owned; the change reaches disk only on a later Save.
    /// </summary>
    public static void SetPetBoostLevel(int id, int boostLv) {
        List<PetInfo> pets = ms_Pets.FindAll((p) => p.id == id);
        if (pets.Count > 0) {
            pets[0].boostLevel = boostLv;
        }
    }

    public static int GetPetCount(int id) {
        int count = 0;
        List<PetInfo> pets = ms_Pets.FindAll((p) => p.id == id);
        if (pets.Count > 0) {
            count = pets[0].count;
        }

        return count;
    }

    public static int GetPetCount(Spell.Element element) {
        MonsterDatabase md = GO.Get<MonsterDatabase>();
        // Counts distinct owned entries, not the sum of their counts.
        return ms_Pets.FindAll((p) => md.GetById(p.id).element == element).Count;
    }

    public static int GetTotalPetCount() {
        return ms_Pets.Count;
    }

    public static int GetTotalPetCount(Spell.Element element) {
        MonsterDatabase mDb = GO.Get<MonsterDatabase>();

        // Counts every catchable monster of the element in the database, whether owned or not.
        List<Monster> monsters = mDb.items.FindAll((m) => m.catchable && m.element == element);

        return monsters.Count;
    }

    public static bool CanCatchMonster(MonsterBehaviour mon) {
        return mon.catchable && mon.health / mon.healthTotal <= kCatchableHealthPercent;
    }

    public static float CatchPercent(MonsterBehaviour mon) {
        // Example: half health at rank 0 gives (0.7 - 0.5) * 0.6 = 0.12; rank 4 at 0.3 health
        // gives 0.4 * 0.2 = 0.08, which is the floor.
        return Mathf.Clamp((0.7f - mon.health / mon.healthTotal) * kCatchFactor[(int) mon.rank] , 0.08f, 1.0f);
    }

    public static void Load() {
        PetInfoList infoList = SaveGame.LoadObject(SaveGame.petInfoPath, typeof(PetInfoList)) as PetInfoList;
        // A missing or empty file leaves the current list unchanged.
        if (infoList != null && infoList.data != null) {
            ms_Pets.Clear();
            ms_Pets.AddRange(infoList.data);
        }
    }

    public static void Save() {
        SaveGame.SaveObject(new PetInfoList { data = ms_Pets }, SaveGame.petInfoPath);
    }

    /// <summary>
    /// Joins the ids with commas, so ids 3 and 7 give "3,7"; an empty list gives an empty string.
    /// </summary>
    public static string BuildString() {
        if (ms_Pets.Count > 0) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (PetInfo item in ms_Pets) {
                builder.Append(item.id);
                builder.Append(",");
            }

            if (builder.Length > 0) {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        } else {
            return string.Empty;
        }
    }
}

#endregion

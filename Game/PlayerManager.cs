/*
 * Creates players, monsters and pets from saved data and prefabs, keeps the local player and
 * writes that player back to a save file. Energy and stamina regenerate on repeating invokes:
 * resuming first credits every whole interval passed since the stored regen time, then schedules
 * the next tick at the remainder. Each tick saves the data and tells the GUI. Application pause
 * stops the timers, mutes audio and may post an energy-full notification; resume reverses this and
 * runs update and daily-reward checks. Members that read localPlayer without a null check need
 * CreateLocalPlayer to have run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject MonsterObject;
    public GameObject HumanMonsterObject;
    public GameObject PetObject;

    DateTime m_LastRegenEnergyTime;
    DateTime m_LastRegenStaminaTime;
    float m_CachedSoundVolume;

    public Player localPlayer { get; set; }

    public bool levelUpNotif { get; set; }

    public bool tutorialMode { get; set; }

    void Start()
    {
        levelUpNotif = false;
    }

    #region Person Interface

    /// <summary>
    /// Cancels by method name, so these strings must match the routine methods and the
    /// InvokeRepeating calls in ResumeRegenRoutine.
    /// </summary>
    public void PauseRegenRoutine()
    {
        CancelInvoke("RegenEnergyRoutine");
        CancelInvoke("RegenStaminaRoutine");
    }

    /// <summary>
    /// Example: with a 300 s interval and 700 s since the stored time, 2 regens are credited at
    /// once and the next tick comes after 300 - 100 = 200 s, then every 300 s.
    /// </summary>
    public void ResumeRegenRoutine()
    {
        // try catch energy
        TimeSpan delta = Utility.GetCurrentTime() - Utility.ToDateTime(PersonalInfoMgr.lastRegenEnergyTime);
        int elapsedSec = Mathf.FloorToInt((float)delta.TotalSeconds);
        int repeatTime = elapsedSec / PlayerDefault.kEnergyRegenInterval;
        int elapsedSecInCurrentTurn = elapsedSec % PlayerDefault.kEnergyRegenInterval;
        if (repeatTime > 0) {
            RegenEnergy(repeatTime);
        }

        // Invoked by name; calling this again without PauseRegenRoutine in between adds a second
        // schedule.
        InvokeRepeating("RegenEnergyRoutine",
                        PlayerDefault.kEnergyRegenInterval - elapsedSecInCurrentTurn,
                        PlayerDefault.kEnergyRegenInterval);

        // try catch stamina
        delta = Utility.GetCurrentTime() - Utility.ToDateTime(PersonalInfoMgr.lastRegenStaminaTime);
        elapsedSec = Mathf.FloorToInt((float)delta.TotalSeconds);
        repeatTime = elapsedSec / PlayerDefault.kStaminaRegenInterval;
        elapsedSecInCurrentTurn = elapsedSec % PlayerDefault.kStaminaRegenInterval;
        if (repeatTime > 0) {
            RegenStamina(repeatTime);
        }

        InvokeRepeating("RegenStaminaRoutine",
                        PlayerDefault.kStaminaRegenInterval - elapsedSecInCurrentTurn,
                        PlayerDefault.kStaminaRegenInterval);
    }

    /// <summary>
    /// Marks the new player as local before Persist, then starts regen catch-up, which reads
    /// localPlayer.
    /// </summary>
    public void CreateLocalPlayer(WWData.PlayerUnitedData playerData)
    {
        localPlayer = CreatePlayer(playerData);
        localPlayer.type = CreatureType.PLAYER;
        localPlayer.Persist();
        ResumeRegenRoutine();
    }

    /// <summary>
    /// Fills a new Player from the prefab in a set order: identity fields, items, spells, renderer,
    /// pet and attributes, and only after those the currencies and counters.
    /// </summary>
    public Player CreatePlayer(WWData.PlayerUnitedData data)
    {
        GameObject instance = (GameObject)Instantiate(PlayerObject);
        Player player = instance.GetComponent<Player>();

        player.magicCode = data.magicCode;
        player.nickName = data.nickName;
        player.gender = data.gender;
        player.level = data.level;
        player.wizardPoint = data.wizardPoint;
        player.showHat = data.showHat;
        player.victoryBattleCount = data.victoryBattleCount;
        player.totalBattleCount = data.totalBattleCount;
        player.wpRank = data.wpRank;

        SetupItemsForPlayer(player, data);

        // A missing or empty spell list falls back to the initial list, which is also written back
        // into data.
        if (data.spells == null || data.spells.Count == 0) {
            data.spells = new List<int>(PlayerDefault.kInitialSpellList);
        }
        player.AddSpells(data.spells);

        player.CreateRenderer();
        player.pet = CreatePet(data.currentPet, player.level, data.petBoostLevel);
        player.InitializeAttributes();

        player.gold = data.gold;
        player.crystal = data.crystal;
        player.exp = data.exp;
        player.energy = data.energy;
        player.stamina = data.stamina;
        player.huntChance = data.huntChance;

        if (data.specialItemCounts == null || data.specialItemCounts.Count == 0) {
            player.specialItemCounts = new List<int>(SpecialItem.initialCounts);
        }
        else {
            player.specialItemCounts = new List<int>(data.specialItemCounts);
        }

        // Pads with zeros so every special item index below SpecialItem.totalCount exists; a
        // longer saved list is kept as is.
        if (player.specialItemCounts.Count < SpecialItem.totalCount) {
            for (int i = player.specialItemCounts.Count; i < SpecialItem.totalCount; i++) {
                player.specialItemCounts.Add(0);
            }
        }

        // Not copied: the player holds the same list object as data, or a new empty one when it is
        // null.
        player.battleBoostItems = (data.battleBoostItems == null) ? new List<WWData.IntValuePair>() : data.battleBoostItems;

        GemDatabase gemDatabase = GO.Get<GemDatabase>();
        if (data.gems != null) {
            foreach (var g in data.gems) {
                player.AddMultiGem(gemDatabase.GetById(g.gemId), g.count);
            }
        }

        return player;
    }

    /// <summary>
    /// A null item list stands for a new player and yields the default items, all equipped; a
    /// non-null empty list gives no items.
    /// </summary>
    void SetupItemsForPlayer(Player player, WWData.PlayerUnitedData data)
    {
        // Load items
        ItemDatabase itemDatabase = GO.Get<ItemDatabase>();
        GemDatabase gemDatabase = GO.Get<GemDatabase>();

        if (data.items != null) {
            foreach (var it in data.items) {
                PlayerItem playerItem = new PlayerItem();
                playerItem.rawItem = itemDatabase.GetById(it.itemId);
                playerItem.weared = it.weared;
                
                // Add gems
                playerItem.slots = new List<PlayerItem.Slot>();
                // slots is filled after AddItem, on the same PlayerItem object.
                player.AddItem(playerItem);

                if (it.gems != null) {
                    foreach (var g in it.gems) {
                        playerItem.slots.Add(new PlayerItem.Slot() {
                            gem = gemDatabase.GetById(g)
                        });
                    }
                }

                // Equips by raw item id once the item has been added.
                if(playerItem.weared) {
                    player.EquipItem(playerItem.rawItem.id);
                }
            }
        }
        else { // Add default items for new player
            foreach (var id in PlayerDefault.kDefaultItems) {
                Item item = itemDatabase.GetById(id);
                player.AddItem(PlayerItem.FromRawItem(item));
                player.EquipItem(id);
            }
        }
    }

    /// <summary>
    /// Picks the human or generic prefab by the monster's race, and sets type, pet flag and boost
    /// level before Create builds it at the given level.
    /// </summary>
    public MonsterBehaviour CreateMonster(int id, int level, bool pet = false, int boostLevel = 0)
    {
        MonsterDatabase monsterDatabase = GO.Get<MonsterDatabase>();
        Monster monster = monsterDatabase.GetById(id);

        Dbg.Assert(monster != null, "Can't find monster by id " + id);

        GameObject instance = (GameObject)Instantiate(monster.race == MonsterRace.Human ? HumanMonsterObject : MonsterObject);
        MonsterBehaviour mb = instance.GetComponent<MonsterBehaviour>();
        mb.type = CreatureType.MONSTER;

        mb.isPet = pet;
        mb.boostLevel = boostLevel;
        mb.Create(monster, level);
        return mb;
    }

    public MonsterBehaviour CreatePet(int id, int level, int boostLevel)
    {
        return CreateMonster(id, level, true, boostLevel);
    }

    #endregion


    public bool playerRegistered {
        // True once the local player has a non-empty magic code.
        get { return !string.IsNullOrEmpty(localPlayer.magicCode); }
    }

    /// <summary>
    /// Exp needed to reach the next level, read from the template entry for level + 1; 0 at max
    /// level.
    /// </summary>
    public int levelUpExp {
        get {
            if (localPlayer.level < PlayerTemplate.kMaxLevel) {
                var db = GO.Get<PlayerTemplate>();
                var info = db.GetPlayerInfo(localPlayer.level + 1);
                return info.exp;
            }
            return 0;
        }
    }

    /// <summary>
    /// Raises at most one level per call and keeps the surplus. Example: needing 100, exp 80 plus
    /// 50 gives one level up and 30 exp left. At max level the exp is not added. On level up the
    /// pet is set to the new level and its attributes are rebuilt.
    /// </summary>
    public void AddLocalPlayerExp(int exp)
    {
        if (localPlayer.level < PlayerTemplate.kMaxLevel) {
            localPlayer.exp += exp;
            var db = GO.Get<PlayerTemplate>();
            var info = db.GetPlayerInfo(localPlayer.level + 1);
            if (localPlayer.exp >= info.exp) {
                localPlayer.level += 1;
                localPlayer.exp -= info.exp;
                levelUpNotif = true;
                // Keep pet level sync with player level
                localPlayer.pet.SetLevel(localPlayer.level);
                localPlayer.pet.InitializeAttributes();
            }
        }
    }

    /// <summary>
    /// Writes the local player to the save path. It does nothing without a local player, and it
    /// needs a pet, since the pet's id and boost level are read.
    /// </summary>
    public void SavePlayerData()
    {
        if (localPlayer != null) {
            WWData.PlayerUnitedData data = new WWData.PlayerUnitedData();
        
            data.magicCode = localPlayer.magicCode;
            data.nickName = localPlayer.nickName;
            data.gender = localPlayer.gender;
            data.level = localPlayer.level;
            data.wizardPoint = localPlayer.wizardPoint;
            data.showHat = localPlayer.showHat;
            data.currentPet = localPlayer.pet.monster.id;
            data.petBoostLevel = localPlayer.pet.boostLevel;
            data.victoryBattleCount = localPlayer.victoryBattleCount;
            data.totalBattleCount = localPlayer.totalBattleCount;
            data.wpRank = localPlayer.wpRank;
            data.specialItemCounts = new List<int>(localPlayer.specialItemCounts);
            data.battleBoostItems = localPlayer.battleBoostItems;

            // Spells are stored flat as id, level pairs, active spells first, then passive.
            List<int> tempSpelllist = new List<int>();
            foreach(var s in localPlayer.spells) {
                tempSpelllist.Add(s.spell.id);
                tempSpelllist.Add(s.level);
            }
            foreach(var s in localPlayer.passiveSpells) {
                tempSpelllist.Add(s.spell.id);
                tempSpelllist.Add(s.level);
            }
            data.spells = tempSpelllist;
            data.gold = localPlayer.gold;
            data.crystal = localPlayer.crystal;
            data.exp = localPlayer.exp;
            data.energy = localPlayer.energy;
            data.stamina = localPlayer.stamina;
            data.huntChance = localPlayer.huntChance;
            // Health is stored floored to an int.
            data.health = Mathf.FloorToInt(localPlayer.health);

            data.items = new List<WWData.ItemData>();
            foreach(var i in localPlayer.items) {
                var item = new WWData.ItemData();
                item.itemId = i.rawItem.id;
                item.weared = i.weared;
                item.gems = new List<int>();
                data.items.Add(item);
                foreach(var s in i.slots) {
                    // An empty gem slot is saved as -1, which keeps slot positions.
                    item.gems.Add(s.gem != null ? s.gem.id : -1);
                }
            }

            data.gems = new List<WWData.GemData>();
            foreach(var i in localPlayer.gems) {
                data.gems.Add(new WWData.GemData(){ gemId = i.rawGem.id, count = i.count });
            }

            data.udid = Device.udid;
            
            SaveGame.SaveObject(data, SaveGame.playerDataPath);
            Logger.Log("Player data has been saved.");
        }
    }

    void RegenStaminaRoutine()
    {
        RegenStamina(1);
    }

    /// <summary>
    /// Credits count regens and moves the stored regen time to now, then saves and updates the GUI;
    /// RegenEnergy works the same way.
    /// </summary>
    void RegenStamina(int count)
    {
        PersonalInfoMgr.lastRegenStaminaTime = Utility.GetCurrentFileTime();
        localPlayer.stamina += count * PlayerDefault.kStaminaRegenAmount;
        SavePlayerData();
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
        Logger.Log("Regen Stamina:" + (count * PlayerDefault.kStaminaRegenAmount));
    }

    void RegenEnergyRoutine()
    {
        RegenEnergy(1);
    }

    void RegenEnergy(int count)
    {
        PersonalInfoMgr.lastRegenEnergyTime = Utility.GetCurrentFileTime();
        localPlayer.energy += count * PlayerDefault.kEnergyRegenAmount;
        SavePlayerData();
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
        Logger.Log("Regen Energy:" + (count * PlayerDefault.kEnergyRegenAmount));
    }

    #region Notification Receiver

    /// <summary>
    /// Acts only when a local player exists.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (localPlayer != null) {
            if (pause) {
                Logger.Log("Game Paused");

                // Mute
                if (PersonalInfoMgr.soundOff == false) {
                    // The volume is cached only when sound is on, and it is restored under the
                    // same check on resume.
                    m_CachedSoundVolume = AudioListener.volume;
                    AudioListener.volume = 0;
                }

                PauseRegenRoutine();

                // local notification
                int warnEnergy = PlayerDefault.kMaxEnergy - localPlayer.energy;
                // The division is integer, done first: 10 missing energy with an amount of 3 and a
                // 300 s interval gives 10 / 3 = 3, so 900 s.
                float warnTime = warnEnergy / PlayerDefault.kEnergyRegenAmount * PlayerDefault.kEnergyRegenInterval;

                // The energy-full notification is posted only when that time is over 300 s.
                if (warnTime > 300) // avoid crash.
                    WWPlugin.PostLocalNotification(GO.Get<Language>().Get("LOC_MSG_ENERGY_IS_FULL"), string.Empty, warnTime);
            }
            else {
                Logger.Log("Game Resumed");

                // Unmute
                if (PersonalInfoMgr.soundOff == false) {
                    AudioListener.volume = m_CachedSoundVolume;
                }

                // Clears the badge and pending notifications, then restarts regen, which credits
                // the paused time. A server update follows only outside battle and only when one
                // is due.
                WWPlugin.SetBadgeNumber(0);
                WWPlugin.CancelAllNotification();
                ResumeRegenRoutine();

                // check resource update / subscription
                if (BattleManager.isBattling == false && GameUpdate.IsNeedUpdate()) {
                    GameUpdate.UpdateToServer(null);
                }
                
                // Daily rewards are checked only while a Home object exists.
                if (Home.Exists()) {
                    GO.Get<Home>().CheckDailyRewards();
                }
            }
        }
    }

    void OnApplicationQuit()
    {
        // Ends the analytics session.
        FlurryAnalytics.SessionEnd();
        Logger.Log("Application will quit.");
    }

    void ApplicationDidReceiveMemoryWarning(string arg)
    {
        // Frees unused assets and forces a garbage collection.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Logger.Log("Application got memory warning.");
    }

    void ApplicationWillTerminate(string arg)
    {
        // Saves the player before exit.
        SavePlayerData();
        Logger.Log("Application gonna terminate.");
    }

    void ApplicationDidReceiveRemoteNotification(string arg)
    {

    }

    void ApplicationDidReceiveLocalNotification(string arg)
    {

    }
    #endregion
}

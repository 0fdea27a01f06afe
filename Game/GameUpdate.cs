/*
 * Sends the local player's progress to the server and registers new players. IsNeedUpdate decides
 * from the time of the last successful sync whether a new one is due. UpdateToServer packs the
 * player's stats into an MObject, and PlayerNetwork hands the reply to UpdatePlayerResult, which
 * records the time and rank, saves, and then notifies the caller. CreatePlayerToServer follows the
 * same pattern through CreatePlayerResult. Callbacks and the pending name live in static fields,
 * so only one request of each kind can be pending at a time.
 */
using System;
using WWData;

public class GameUpdate 
{   
    /// <summary>
    /// Becomes true once the server reports the client is too old. After that, IsNeedUpdate returns
    /// false for the rest of the run, so no further syncs are tried while the download prompt is
    /// up. Nothing here resets it.
    /// </summary>
    public static bool updatePrompt = false;

    public static bool IsNeedUpdate() 
    {
        // Unregistered players are never synced, because they have no server record yet.
        if (updatePrompt == false && GO.Get<PlayerManager>().playerRegistered) 
        {
            // lastUpdateTime is stored as a file time by UpdatePlayerResult and converted back
            // here. For example, with a 600-second interval and a last sync 300 seconds ago,
            // TotalSeconds is 300 and no update is due.
            DateTime lastUpdate = Utility.ToDateTime(PersonalInfoMgr.lastUpdateTime);
        
            TimeSpan timeSpan = Utility.GetCurrentTime().Subtract(lastUpdate);        

            if (timeSpan.TotalSeconds >= PlayerDefault.kUpdateToServerInterval) {
                return true;
            }
        }

        return false;
    }

    public static void UpdateToServer(UpdatePlayerDelegate callback)
    {
        // A second call made before the reply arrives overwrites this, so only the later caller is
        // notified.
        m_UpdateCallback = callback;
        Player me = GO.Get<PlayerManager>().localPlayer;

        MObject jsonParams = new MObject();       
        jsonParams.PutString("mc", me.magicCode);
        jsonParams.PutInt("level", me.level);
        // Male is sent as 0 and every other value as 1.
        jsonParams.PutInt("gender", me.gender == PlayerGender.Male ? 0 : 1);
        jsonParams.PutInt("show_hat", me.showHat ? 1 : 0);
        jsonParams.PutInt("wizard_point", me.wizardPoint);
        jsonParams.PutInt("current_pet", me.pet.id);
        jsonParams.PutInt("pet_evo_level", me.pet.boostLevel);
        jsonParams.PutString("spell_list", SpellDatabase.BuildString(me.spells));
        jsonParams.PutInt("victory_battle_count", me.victoryBattleCount);
        jsonParams.PutInt("total_battle_count", me.totalBattleCount);
        jsonParams.PutInt("gold", me.gold);
        jsonParams.PutInt("crystal", me.crystal);
        jsonParams.PutObject("item_list", PlayerItem.GetJsonObject(me.items));
        jsonParams.PutString("pet_list", PetMgr.BuildString());
        jsonParams.PutInt("unlocked_area", MapArchive.lastUnlockedArea);

        // Only the first unlocked spot is sent, and 1 is sent when the list is empty.
        jsonParams.PutInt("unlocked_spot", (MapArchive.unlockedSpots.Count > 0 ? MapArchive.unlockedSpots[0] : 1));
        jsonParams.PutInt("area_clear_all", MapArchive.allAreaClear ? 1 : 0);

        PlayerNetwork.UpdatePlayer(jsonParams, UpdatePlayerResult); 
    }

    private static UpdatePlayerDelegate m_UpdateCallback;
    /// <summary>
    /// On success, the current time becomes the new sync time, which restarts IsNeedUpdate's
    /// interval. The returned rank is stored, the save is written and the persisted NEED_UPATE flag
    /// is cleared. On failure, only the client-too-old error gets special handling.
    /// </summary>
    private static void UpdatePlayerResult(bool success, int wpRank, int errCode)
    {        
        if (success) {
            PersonalInfoMgr.lastUpdateTime = Utility.GetCurrentFileTime();
            PlayerManager pm = GO.Get<PlayerManager>();
            pm.localPlayer.wpRank = wpRank;
            pm.SavePlayerData();
            
            PersistValue.SetBool("NEED_UPATE", false);
            Logger.Log("Update to server success.");
        } else {
            Logger.Log("Update to server failed.");

            // Client is too old, need upate.
            if (errCode == PlayerNetwork.ERR_CLIENT_NEED_UPDATE) {
                // This box offers no close action, and its button opens the store page, so the
                // player is held at the prompt.
                GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_VERSION_LOW", 
                                                          "LOC_MSG_BUTTON_DOWNLOAD_NOW", 
                                                          (ok)=>{
                                                              UnityEngine.Application.OpenURL(GameInfo.kAppStoreUrl);
                                                          }, false);
                updatePrompt = true;
            }
        }

        // The caller is notified on both success and failure. Clearing the field afterwards keeps
        // a repeated reply from notifying twice.
        if (m_UpdateCallback != null) {
            m_UpdateCallback(success, wpRank, errCode);
            m_UpdateCallback = null;
        }
    }

    private static CreatePlayerDelegate m_CreateCallback;
    private static string m_Name;
    public static void CreatePlayerToServer(string name, CreatePlayerDelegate callback)
    {              
        m_CreateCallback = callback;
        // The name is held until the reply and written to the local player only when the server
        // returns a magic code.
        m_Name = name;
        Player me = GO.Get<PlayerManager>().localPlayer;

        MObject jsonParams = new MObject();
        jsonParams.PutString("name", m_Name);
        jsonParams.PutInt("level", me.level);
        jsonParams.PutInt("gender", me.gender == PlayerGender.Male ? 0 : 1);
        jsonParams.PutInt("gold", me.gold);
        jsonParams.PutInt("crystal", me.crystal);
        jsonParams.PutInt("show_hat", me.showHat ? 1 : 0);
        jsonParams.PutInt("wizard_point", me.wizardPoint);
        jsonParams.PutInt("current_pet", me.pet.id);        
        jsonParams.PutInt("pet_evo_level", me.pet.boostLevel);
        jsonParams.PutObject("item_list", PlayerItem.GetJsonObject(me.items));
        jsonParams.PutString("spell_list", SpellDatabase.BuildString(me.spells));
        // Battle counts go as strings here but as ints in UpdateToServer.
        jsonParams.PutString("victory_battle_count", me.victoryBattleCount.ToString());
        jsonParams.PutString("total_battle_count", me.totalBattleCount.ToString());
        jsonParams.PutString("udid", Device.udid);
        jsonParams.PutString("sys_lang", Device.systemLanguage);

        PlayerNetwork.CreatePlayer(jsonParams, CreatePlayerResult);
    }

    private static void CreatePlayerResult(string magicCode, int errCode)
    {
        // Success is judged only by a non-empty magic code, and errCode is not checked here. A
        // null or empty code leaves the local player unchanged, but the callback still runs.
        if (!string.IsNullOrEmpty(magicCode))
        {                       
            PlayerManager pm = GO.Get<PlayerManager>();
            pm.localPlayer.nickName = m_Name;
            pm.localPlayer.magicCode = magicCode;
            pm.SavePlayerData();
        }     

        if (m_CreateCallback != null) {
            m_CreateCallback(magicCode, errCode); 
            m_CreateCallback = null;
            m_Name = string.Empty;
        }
    }
}

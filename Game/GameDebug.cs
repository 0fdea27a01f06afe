/*
 * A debug panel, drawn with Unity's immediate-mode GUI, that reads and edits the local player and
 * map progress on each OnGUI call. Start caches the PlayerManager and seeds the level text. OnGUI
 * then rebuilds every row on each call. Stat fields write straight back into the player as they
 * are typed, while pet, gem, map and level values wait for a button. The Confirm button saves map
 * values through MapArchive.SaveAll. "Back to home" saves player data and calls Home.Enter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GameDebug : MonoBehaviour
{
	/// <summary>
	/// Cached once in Start and read by every row of the panel.
	/// </summary>
	private PlayerManager m_PlayerMgr;

	/// <summary>
	/// Level text is held apart from the player, so typing in the Level field changes nothing until
	/// "Back to home".
	/// </summary>
	private string m_Level = string.Empty;
    
    private StringList namePool;

    /// <summary>
    /// Text buffers for fields that are applied only when a button is clicked, keyed "pet", "gem",
    /// "currentSpot", "lastUnlockArea" and "clearAll".
    /// </summary>
    private Dictionary<string, string> m_Vars = new Dictionary<string, string>();
    private string m_Msg = string.Empty;
    
    private void Start()
	{
		m_PlayerMgr = GO.Get<PlayerManager>();
		// The current level as text seeds the Level field; for example, level 12 gives "12".
		m_Level = System.Convert.ToString(m_PlayerMgr.localPlayer.level);
	}

	private void OnGUI()
	{
		GUILayout.BeginHorizontal();
		    GUILayout.Label(m_PlayerMgr.localPlayer.nickName + " (");
		    GUILayout.Label(m_PlayerMgr.localPlayer.magicCode + ")");
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
            GUILayout.Label(m_Msg);
        GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		    GUILayout.Label("Level:");
		    m_Level = GUILayout.TextField(m_Level, GUILayout.Width(50));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		    GUILayout.Label("Gender:");
		    if (GUILayout.Button("Male"))
		    {
				m_PlayerMgr.localPlayer.gender = WWData.PlayerGender.Male;
				// The renderer is recreated after the gender is set, and each click recreates it
				// again even when the gender is unchanged.
				m_PlayerMgr.localPlayer.CreateRenderer();
		    }
		    if (GUILayout.Button("Female"))
		    {
				m_PlayerMgr.localPlayer.gender = WWData.PlayerGender.Female;
				m_PlayerMgr.localPlayer.CreateRenderer();
		    }
		GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
            GUILayout.Label("Health:");
            // The conversions throw on non-numeric text, so typing a letter in these fields
            // raises an exception during OnGUI.
            m_PlayerMgr.localPlayer.health = System.Convert.ToSingle(GUILayout.TextField(m_PlayerMgr.localPlayer.health.ToString(), GUILayout.Width(50)));
            // The cast truncates the total, so 99.7 shows as "/99", while the field before it
            // shows health's full float text.
            GUILayout.Label("/" + (int)m_PlayerMgr.localPlayer.healthTotal);
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		    GUILayout.Label("Energy:");
			// Each call seeds the field from the current value and writes the parsed text back, so
			// an edit applies at once; kMaxEnergy is only displayed, never enforced.
			m_PlayerMgr.localPlayer.energy = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.energy.ToString(), GUILayout.Width(50)));
			GUILayout.Label("/" + PlayerDefault.kMaxEnergy);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
            GUILayout.Label("Stamina:");
            m_PlayerMgr.localPlayer.stamina = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.stamina.ToString(), GUILayout.Width(50)));
            GUILayout.Label("/" + PlayerDefault.kMaxStamina);
        GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		    GUILayout.Label("Hunt Chance:");
			m_PlayerMgr.localPlayer.huntChance = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.huntChance.ToString(), GUILayout.Width(50)));
			GUILayout.Label("/" + PlayerDefault.kMaxHuntChance);
        GUILayout.EndHorizontal();
        
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Gold:");
			m_PlayerMgr.localPlayer.gold = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.gold.ToString(), GUILayout.Width(50)));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Crystal:");
			m_PlayerMgr.localPlayer.crystal = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.crystal.ToString(), GUILayout.Width(50)));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Wizard Point:");
			m_PlayerMgr.localPlayer.wizardPoint = System.Convert.ToInt32(GUILayout.TextField(m_PlayerMgr.localPlayer.wizardPoint.ToString(), GUILayout.Width(50)));
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Add Pet:");
		    // Values are kept as text between frames because OnGUI rebuilds the fields every
		    // repaint; "0" is the starting value.
		    m_Vars["pet"] = GUILayout.TextField(m_Vars.ContainsKey("pet") ? m_Vars["pet"].ToString() : "0", GUILayout.Width(50));
		    if (GUILayout.Button("Add"))
		    {
                // The id is parsed only on click, so the field may hold any text until then.
                PetMgr.AddPet(System.Convert.ToInt32(m_Vars["pet"]));
		    }
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Add Gem:");
		    m_Vars["gem"] = GUILayout.TextField(m_Vars.ContainsKey("gem") ? m_Vars["gem"].ToString() : "0", GUILayout.Width(50));
		    if (GUILayout.Button("Add"))
		    {
                GemDatabase db = GO.Get<GemDatabase>();
		        // The typed id is looked up in GemDatabase, and the result is passed to AddGem.
		        m_PlayerMgr.localPlayer.AddGem(db.GetById(System.Convert.ToInt32(m_Vars["gem"])));
		    }
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		    GUILayout.Label("Current spot:");
		    m_Vars["currentSpot"] = GUILayout.TextField(m_Vars.ContainsKey("currentSpot") ? m_Vars["currentSpot"].ToString() : "0", GUILayout.Width(50));
		    GUILayout.Label("Current area:");
		    m_Vars["lastUnlockArea"] = GUILayout.TextField(m_Vars.ContainsKey("lastUnlockArea") ? m_Vars["lastUnlockArea"].ToString() : "0", GUILayout.Width(50));
		    GUILayout.Label("Clear all:");
		    m_Vars["clearAll"] = GUILayout.TextField(m_Vars.ContainsKey("clearAll") ? m_Vars["clearAll"].ToString() : "0", GUILayout.Width(50));
		    if (GUILayout.Button("Confirm"))
		    {
		        MapArchive.lastUnlockedArea = System.Convert.ToInt32(m_Vars["lastUnlockArea"]);
                // Replaces the unlocked list with just this one spot.
                MapArchive.unlockedSpots = new List<int>{System.Convert.ToInt32(m_Vars["currentSpot"])};
                // Only "1" counts as clearing all areas; any other number leaves it false.
                MapArchive.allAreaClear = System.Convert.ToInt32(m_Vars["clearAll"]) == 1;
                MapArchive.SaveAll();
		    }
		GUILayout.EndHorizontal();
	    
		GUILayout.BeginHorizontal();
			if (GUILayout.Button("Delete Log File"))
			{
				// Deletes the ".errlog" file in the SaveGame.path folder.
				File.Delete(SaveGame.path + "/.errlog"); 
			}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
			if (GUILayout.Button("EN"))
			{
				Language lang = GO.Get<Language>();
				// Sets Language.local directly; the CN button below does the same with
				// LocalLanguage.CN.
				lang.local = LocalLanguage.EN;
			}
			if (GUILayout.Button("CN"))
			{
				Language lang = GO.Get<Language>();
				lang.local = LocalLanguage.CN;
			}
		GUILayout.EndHorizontal();

		if (GUILayout.Button("Back to home"))
		{
			// Level is applied only here, and a change raises the level-up notice before saving.
			int level = System.Convert.ToInt32(m_Level);
			if (m_PlayerMgr.localPlayer.level != level) 
			{
				m_PlayerMgr.localPlayer.level = level;
				m_PlayerMgr.levelUpNotif = true;
			}
			// Player data is saved whether or not the level changed, and only after that is
			// Home.Enter called.
			m_PlayerMgr.SavePlayerData();

			Home.Enter();
		}
    }
}

using UnityEngine;
using WWData;

public class GameMain : MonoBehaviour
{
    public TitleUI titleUI;

	private PlayerManager m_PlayerMgr;		
	private string m_GoingScene;	
	
	/// <summary>
	/// Loads saved state before Start runs. Start reads the registration flag and last sync time,
	/// and FinishStartup compares the stored client version.
	/// </summary>
	void Awake()
	{
        Application.targetFrameRate = 60;
        WWPlugin.Init();
        Device.Init();
        PersonalInfoMgr.Load();
        MiniGame.Load();
        MapArchive.LoadAll();
        PetMgr.Load();

        FlurryAnalytics.SessionStart();

        ChartBoost.Init();
	}
	
	// Use this for initialization
	void Start ()
	{
		m_PlayerMgr = GO.Get<PlayerManager>();
        GO.Get<GlobalUI>().ShowIndicator("Initializing...");		
		
		PlayerUnitedData playerData = SaveGame.LoadPlayerData();				
		if (playerData != null) {
            // If the Local player data already exists, load the data and go home.
			m_PlayerMgr.CreateLocalPlayer(playerData);
			// The scene is only chosen here. It is loaded later, when the player touches to play.
			m_GoingScene = GameScene.kHome;				
			m_PlayerMgr.localPlayer.SetVisible(false);
            
            if (GameUpdate.IsNeedUpdate()) {
                // do update first.
                GameUpdate.UpdateToServer(delegate(bool success, int wpRank, int errCode) {
                    // Runs whether the sync succeeded or failed, because the result is ignored
                    // here.
                    FinishStartup();
                });
            } else {
                FinishStartup();
            }
        } else {            
            // The player data is null. that mean the user launch game first time.
            m_GoingScene = GameScene.kCreatePlayer;
            FinishStartup();
        } 
	}

    private void FinishStartup() 
    {
        titleUI.GameLaunched();
        GO.Get<GlobalUI>().HideIndicator();

        // if the installed version < client version, save the client version.
        if (PersonalInfoMgr.clientVersion < GameInfo.kClientVersion) {
            PersonalInfoMgr.clientVersion = GameInfo.kClientVersion;
        }
    }
		
	void OnTouchToPlay()
	{
        LoadingThread.LoadLevelSync(m_GoingScene);
	}
}

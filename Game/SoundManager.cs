/*
 * Plays background music chosen by scene group and keeps it running across scene loads. PLAY_BGM
 * events pass the loaded level name to PlayBGM, which maps it to one of four clips, and STOP_BGM
 * events stop playback. Fades are fired as tween events on this object.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class SoundManager : MonoBehaviour
{	
    public AudioClip titleBGM;
    public AudioClip homeBGM;
    public AudioClip mirrorWorldBGM;
    public AudioClip mapBGM;

    private AudioSource m_Audio;
    private AudioClip m_PausedClip;
    private float m_PausedTime;

    // Use this for initialization
    void Start()
    {
        // Keeping this object alive across loads lets music continue from one scene into the next.
        DontDestroyOnLoad(gameObject);
        // PlayBGM and StopBGM both use m_Audio, so they rely on Start having run first.
        m_Audio = audio;
    }

    public void PlayBGM(string sceneName)
    {
        AudioClip clip = null;
        
        // For example, "UI_Item" fails this check, matches kItem in the next group, and gets
        // homeBGM.
        if(sceneName == GameScene.kTitle || 
           sceneName == GameScene.kCreatePlayer) {
            clip = titleBGM;
        } else if (sceneName == GameScene.kHome || 
                   sceneName == GameScene.kEquipment || 
                   sceneName == GameScene.kMagicBook || 
                   sceneName == GameScene.kFriend || 
                   sceneName == GameScene.kPetUI || 
                   sceneName == GameScene.kPurchase ||
                   sceneName == GameScene.kLeaderBoards ||
                   sceneName == GameScene.kItem) {
            clip = homeBGM;
        }
        else if (sceneName == GameScene.kMirrorWorld) {
            clip = mirrorWorldBGM;
        }
        else if (sceneName == GameScene.kMap || 
                 sceneName == GameScene.kMapArea) {
            clip = mapBGM;
        } 
            

        // Compared by clip name, so moving between scenes that share a clip, such as Home to
        // UI_Item, keeps the music playing instead of restarting it. A scene of no group has no
        // clip, and the music stops.
        if(m_Audio.clip == null || clip == null || m_Audio.clip.name != clip.name) {
            m_Audio.clip = clip;
            m_Audio.Play();
        }        
    }

    public void StopBGM()
    {
        m_Audio.Stop();
        // Clearing the clip makes the next PlayBGM start playback even if it picks the same clip
        // as before.
        m_Audio.clip = null;
    }

    public void FadeOutHalf()
    {
        Utility.FireTweenEvent(gameObject, "Fade_Out_Half");
    }

	public void FadeIn()
	{
        Utility.FireTweenEvent(gameObject, "Fade_In");
	}
    
    #region GameEvent Deal
    void OnEnable()
    {
        GameEventMgr.RegisterHandler(OnEvent);		
    }
	
	void OnDisable()
	{
	    GameEventMgr.RemoveHandler(OnEvent);
	}

    void OnLevelWasLoaded (int level) 
    {
        // This only mutes the game, and only once the saved settings are loaded. Nothing here
        // raises the volume again.
        if (PersonalInfoMgr.loaded && PersonalInfoMgr.soundOff) {            
            AudioListener.volume = 0f;
        }
    }

	/// <summary>
	/// The two checks are independent, and every event returns true whatever its type.
	/// </summary>
	bool OnEvent(GameEvent evt)
	{
        if(evt.type == GameEventType.PLAY_BGM) {
            PlayBGM(Application.loadedLevelName);
        } 

        if(evt.type == GameEventType.STOP_BGM) {
		    StopBGM();
        }
		
		return true;
	}

    #endregion

}

/*
 * Front map screen that enables buttons for unlocked areas, marks the last unlocked one and turns
 * taps into area entry. A first entry into a new area is recorded in MapArchive and shows a
 * storyboard whose close callback loads the area scene.
 */
using UnityEngine;

public class MapNavigation : MonoBehaviour {
	public GameObject archivedSpotMark;
	public GameObject bottomBar;
	public string storyBoardRes;
	public int[] areaFirstSpot;
	public LocalImage[] areaNames;
	public Transform[] areaArchiveMakrPos;
	public UIButton[] areaButton;
	public int[] wizardPointRequire;

	void Start ()
	{
		Language lang = GO.Get<Language>();

		foreach(UIButton b in areaButton)
		{
			b.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}

		// Areas 0 through lastUnlockedArea inclusive are enabled, so each area array needs
		// lastUnlockedArea + 1 entries; Data carries the index back to OnTapMapArea.
		for(int i = 0; i <= MapArchive.lastUnlockedArea; i++)
		{
			lang.LocalizeImage(areaNames[i]);
			areaButton[i].SetControlState(UIButton.CONTROL_STATE.NORMAL);
			areaButton[i].Data = i;
			areaButton[i].SetValueChangedDelegate(OnTapMapArea);
		}

		GameObject mark = Instantiate(archivedSpotMark) as GameObject;
		mark.transform.parent = areaArchiveMakrPos[MapArchive.lastUnlockedArea];
		Utility.ResetLocalTransform(mark.transform);

		GameEventMgr.Fire(GameEventType.PLAY_BGM);
	}

	void OnTapMapArea(IUIObject uo)
	{
		int area = System.Convert.ToInt32(uo.Data);
		PlayerManager pm = GO.Get<PlayerManager>();
	
		// Already-entered areas open freely; otherwise the wizard point requirement for that index
		// must be met.
		if(MapArchive.lastEnterArea >= area || pm.localPlayer.wizardPoint >= wizardPointRequire[area])
		{
			EnterArea(area);
		}else{
			// Result 1 pays 20 crystals, saves the player and enters; a failed payment shows the
			// not-enough-crystal message.
			GO.Get<GlobalUI>().ShowNotEnoughMsgBox2("WP", wizardPointRequire[area], "LOC_MSG_WP_NOT_ENOUGH", "LOC_MSG_BUTTON_UNLOCK", "LOC_MSG_BUTTON_I_CAN_DO_IT", (int result)=>{
				if(result == 1)
				{
					if(pm.localPlayer.PayMoney(Item.Currency.CRYSTAL, 20))
					{
						pm.SavePlayerData();
						EnterArea(area);
					}else{
						GO.Get<GlobalUI>().ShowMoneyNotEnough("LOC_MSG_NO_ENOUGH_CRYSTAL");
					}	
				}
			});
		}
	}

	void EnterArea(int area)
	{
		if(area > MapArchive.lastEnterArea && GO.Get <Tutorial>() == null){
			MapArchive.lastEnterArea = area;
			MapArchive.SaveAll();
			ShowStoryBoard(area, ()=>{
				MapManager.currentArea = area;
				LoadingThread.LoadLevelSync(GameScene.kMapArea);
			});
		}else{
			MapManager.currentArea = area;
			LoadingThread.LoadLevelSync(GameScene.kMapArea);
		}

		MapManager.fromFrontMap = true;
	}

	void ShowStoryBoard(int area, VoidDelegate callback)
	{
		GameObject sbui = Instantiate(Resources.Load(storyBoardRes, typeof(GameObject))) as GameObject;
		StoryBoardUI sb = sbui.GetComponent<StoryBoardUI>();
		sb.area = area;
		sb.closeDelegate = ()=>{
			bottomBar.SetActiveRecursively(true);
		};
		// The bar is restored first, then the callback loads the scene.
		sb.closeDelegate += callback;
		bottomBar.SetActiveRecursively(false);

		sb.clearAll = false;
	}		
}

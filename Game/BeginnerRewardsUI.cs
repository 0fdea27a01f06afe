/*
 * On start, adds 100 gold, experience and wizard points to the local player, announces the update,
 * then saves.
 */
using UnityEngine;

public class BeginnerRewardsUI : MonoBehaviour
{
	void Start()
	{
		PlayerManager pm = GO.Get<PlayerManager>();
		pm.localPlayer.gold += 100;
		pm.AddLocalPlayerExp(100);
		pm.localPlayer.wizardPoint += 100;
		GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
		pm.SavePlayerData();
	}
}

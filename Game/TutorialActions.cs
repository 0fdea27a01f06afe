/*
 * Holds PlayMaker actions for the tutorial: one starts a scripted battle, clearing the enemy
 * player's items and refilling the local player's stamina, and one presses a named UI button from
 * script.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Wizard World Tutorial")]
public class BattleWithOfficer : FsmStateAction {

	public override void Reset() {
	}

	public override void OnEnter() {
		BattleVSUI vsUI = GO.Get<BattleVSUI>();
		vsUI.DoChallenge();

		BattleManager.battleScene = (int)eBattleScene.HANG_DO;

		Player player = BattleManager.enemy as Player;
		player.RemoveAllItem();

		PlayerManager manager = GO.Get<PlayerManager>();
		manager.localPlayer.stamina = PlayerDefault.kMaxStamina;
	}
}

[ActionCategory("Wizard World Tutorial")]
public class ClickEqpSubPage : FsmStateAction {

	[Tooltip("Item_Manager/UI_Panel_Manager/UI_Panel_Main/Button_Eqp_Icon_Hat"), RequiredField]
	public string buttonName;

	public override void Reset() {
		buttonName = string.Empty;
	}

	public override void OnEnter() {
		// The name can be a slash-separated hierarchy path, as in the tooltip.
		GameObject go = GameObject.Find(buttonName);
		UIButton button = go.GetComponent<UIButton>();
		// A synthetic TAP pointer event makes the button react as if touched.
		var tapInfo = new POINTER_INFO();
		tapInfo.evt = POINTER_INFO.INPUT_EVENT.TAP;
		button.OnInput(tapInfo);

		Finish();
	}
}

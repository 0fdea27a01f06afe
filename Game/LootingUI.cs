/*
 * Works out the rewards of the battle just finished, adds them to the local player and shows them
 * on the result panel. WrapUp reads the battle type, result and enemy from BattleManager. It picks
 * PVE or PVP reward formulas, applies exp, gold, wizard points and maybe a gem, then fills reward
 * slots in a fixed order.
 */
using UnityEngine;

public class LootingUI : MonoBehaviour {
	public UIStateToggleBtn battleResult;
	public UIStateToggleBtn[] rewardIcons;
	public SpriteText[] rewardLabels;
	public Transform[] gemPositions;

	/// <summary>
	/// Gem icon from the previous WrapUp, destroyed on the next call so icons do not pile up.
	/// </summary>
	private GameObject m_GemObject;

	public void WrapUp()
	{
		PlayerManager mgr = GO.Get<PlayerManager>();
		
		bool won = BattleManager.lastBattleWin;
		int expReward = 0;
		int goldReward = 0;
		int wizardPointsReward = 0;	// pvp only
		Gem gemReward = null;
		
		if(BattleManager.type == BattleType.PVE)	// PVE
		{
			// PVE expects the enemy to be a MonsterBehaviour. A win always gives a level-1 gem in
			// a boss battle, and otherwise with a 0.1 chance.
			MonsterBehaviour monster = BattleManager.enemy as MonsterBehaviour;
			expReward = BattleRewards.GetPVEExpReward(monster.level, monster.rank, won, BattleManager.isBossBattle);
			goldReward = BattleRewards.GetPVEGoldReward(monster.level, won, BattleManager.isBossBattle);
			
			if (won) {
				GemDatabase gemDB = GO.Get<GemDatabase>();
				if (BattleManager.isBossBattle || Utility.ProbabilityTest(0.1f)) {	// ODDS
					gemReward = gemDB.GetRandomGemByLevel(1);
					mgr.localPlayer.AddGem(gemReward);
				}
			}
		}
		else	// PVP
		{
			expReward = BattleRewards.GetPVPExpReward(BattleManager.enemy as Player, won);
			goldReward = BattleRewards.GetPVPGoldReward(BattleManager.enemy as Player, won);
			wizardPointsReward = BattleRewards.GetPVPWPReward(BattleManager.enemy as Player, won);
		}

		mgr.AddLocalPlayerExp(expReward);
		mgr.localPlayer.gold += goldReward;
		mgr.localPlayer.wizardPoint += wizardPointsReward;

		battleResult.SetToggleState(won ? "WIN" : "LOSE");

		foreach(UIStateToggleBtn btn in rewardIcons) btn.Hide(true);
		foreach(SpriteText txt in rewardLabels) txt.Hide(true);
		Destroy(m_GemObject);

		// Slots are filled in the order exp, gold, WP, gem, and only rewards that are shown take a
		// slot. A PVE win with exp and gold but no gem uses slots 0 and 1, so the arrays need at
		// least as many entries as rewards shown.
		int index = 0;
		if (expReward > 0) {
			rewardIcons[index].Hide(false);
			rewardLabels[index].Hide(false);
			rewardIcons[index].SetToggleState("EXP");
			rewardLabels[index].Text = "+" + expReward;
			++index;
		}
		
		if (goldReward > 0) {
			rewardIcons[index].Hide(false);
			rewardLabels[index].Hide(false);
			rewardIcons[index].SetToggleState("Gold");
			rewardLabels[index].Text = "+" + goldReward;
			++index;
		}
		
		// Negative wizard points are shown too, without a plus, for example "-5".
		if (wizardPointsReward != 0) {
			rewardIcons[index].Hide(false);
			rewardLabels[index].Hide(false);
			rewardIcons[index].SetToggleState("WP");
			rewardLabels[index].Text = (wizardPointsReward > 0 ? "+" : string.Empty) + wizardPointsReward;
			++index;
		}

		// The gem has no toggle icon: it uses its label plus a loaded icon placed under
		// gemPositions at the same index.
		if (gemReward != null) {
			rewardLabels[index].Hide(false);
			rewardLabels[index].Text = "+1";
			m_GemObject = gemReward.LoadIcon();
			m_GemObject.transform.parent = gemPositions[index].transform;
			Utility.ResetLocalTransform(m_GemObject.transform);
			++index;
		}
	}
}

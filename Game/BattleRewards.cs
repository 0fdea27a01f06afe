/*
 * Computes experience, gold and win-point rewards after a battle, basing exp and gold on the
 * monster table entry for the opponent's level. Exp also depends on the local player's level and
 * exp bonus, while gold does not. Exp and gold results are clamped to fixed ranges.
 */
using UnityEngine;

public class BattleRewards {
	public static int GetPVEExpReward(int level, MonsterRank rank, bool win, bool boss) {
		Player player = GO.Get<PlayerManager>().localPlayer;
		MonsterTemplate template = GO.Get<MonsterTemplate>();
		MonsterInfo info = template.GetMonsterInfo(level);
		int exp = info.exp;
		
		if (player.level > level) {
			// Out-levelled opponents give less: with base 100 exp and the player four levels
			// above, 100 / sqrt(4) = 50.
			exp = Mathf.FloorToInt(exp / Mathf.Pow(player.level - level, 0.5f));
		}
		
		// The boss multiplier replaces the rank multipliers rather than stacking with them.
		if (boss) {
			exp *= 3;
		} else {
			if (rank == MonsterRank.Perfect || rank == MonsterRank.Epic) {
				exp *= 2;
			}
			
			if (rank == MonsterRank.Lengendary) {
				exp *= 3;
			}
		}
		exp = Mathf.FloorToInt(exp * (win ? PlayerDefault.kPVEWinExpGainFactor : PlayerDefault.kPVELoseExpGainFactor));
		// The bonus is applied after the win or loss factor, on the already scaled value.
		exp += Mathf.FloorToInt(exp * player.expBonus);
		
		return Mathf.Clamp(exp, 0, 10000);
	}
	
	public static int GetPVPExpReward(Player enemy, bool win) {
		Player player = GO.Get<PlayerManager>().localPlayer;
		MonsterTemplate template = GO.Get<MonsterTemplate>();
		MonsterInfo info = template.GetMonsterInfo(enemy.level);
		int exp = info.exp;
		
		if (player.level > enemy.level) {
			exp = Mathf.FloorToInt(exp / Mathf.Pow(player.level - enemy.level, 0.5f));
		}
		exp = Mathf.FloorToInt(exp * (win ? PlayerDefault.kPVPWinExpGainFactor : PlayerDefault.kPVPLoseExpGainFactor));
		
		exp += Mathf.FloorToInt(exp * player.expBonus);
		
		return Mathf.Clamp(exp, 0, 10000);
	}
	
	public static int GetPVEGoldReward(int level, bool win, bool boss) {
		MonsterTemplate template = GO.Get<MonsterTemplate>();
		MonsterInfo info = template.GetMonsterInfo(level);
		// Gold ignores the local player's level; only the monster level, the outcome and the boss
		// flag matter.
		float gold = info.money * (win ? PlayerDefault.kPVEWinGoldGainFactor : PlayerDefault.kPVELoseGoldGainFactor);
		
		if (boss) {
			gold *= 3;
		}
		
		return Mathf.Clamp(Mathf.FloorToInt(gold), 0, 100000);
	}
	
	public static int GetPVPGoldReward(Player player, bool win) {
		MonsterTemplate template = GO.Get<MonsterTemplate>();
		MonsterInfo info = template.GetMonsterInfo(player.level);
		float gold = info.money * (win ? PlayerDefault.kPVPWinGoldGainFactor : PlayerDefault.kPVPLoseGoldGainFactor);
		// The doubling is applied after the win or loss factor.
		gold *= 2;
		
		return Mathf.Clamp(Mathf.FloorToInt(gold), 0, 100000);
	}
	
	public static int GetPVPWPReward(Player enemy, bool win) {
		// A fixed gain or loss that does not depend on the enemy.
		return win ? 20 : -5;
	}
}

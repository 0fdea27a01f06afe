/*
 * A PlayMaker state action that, on entering, adds three items from the item database to the
 * tutorial's battle director, equips them, hands that player to the PVP battle GUI, then finishes
 * at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Show the battle GUI
/// </summary>
[ActionCategory("Wizard World Tutorial")]
public class ShowBattleVSUI : FsmStateAction
{
	public override void Reset ()
	{
	}

	public override void OnEnter ()
	{
		Tutorial1 tutorial1 = GO.Get<Tutorial1>();
		BattlePVPGUI bgui = GO.Get<BattlePVPGUI>();
		EquipTemporaryItem(tutorial1.battleDirector, 29);
		EquipTemporaryItem(tutorial1.battleDirector, 92);
		EquipTemporaryItem(tutorial1.battleDirector, 7);
		// Runs after the three equips, so the GUI receives the player already carrying them.
		bgui.ChoosePlayer(tutorial1.battleDirector);

		Finish ();
	}

	private void EquipTemporaryItem (Player player, int id) {
		ItemDatabase itemDatabase = GO.Get<ItemDatabase> ();
		PlayerItem newItem = new PlayerItem { rawItem = itemDatabase.GetById(id) };
		player.AddItem (newItem);
		player.EquipItem (newItem.rawItem.id);
	}
}

// Host (engine player stand-in): the battle scene: BattleManager with its spot screen prefab
// (BattleSelectUI, its slots, treasure and monster info boxes); the fight's objects come from
// BattleFight.
using UnityEngine;

public static partial class Scenes
{
    public static void BattleScene()
    {
        GameObject treasure = Prefab("TreasureBox", go => {
            TreasureBoxUI box = go.AddComponent<TreasureBoxUI>();
            box.icon = Icon(go.transform, System.Enum.GetNames(typeof(TreasureType)));
            box.amountLabel = Label(go.transform, "Amount");
        });
        GameObject info = Prefab("MonsterInfo", go => {
            BattleMonsterInfoUI box = go.AddComponent<BattleMonsterInfoUI>();
            box.nameLabel = LocalLabel(go.transform, "Name");
            box.levelLabel = Label(go.transform, "Level");
            box.elementIcon = Icon(go.transform, System.Enum.GetNames(typeof(Spell.Element)));
            box.closeButton = Button(go.transform, "Close");
        });
        GameObject itemButton = Prefab("ItemButton", go => go.AddComponent<UIButton>());

        BattleManager battleMgr = Add<BattleManager>("BattleManager");
        battleMgr.gameObject.AddComponent<PlayerElements>();
        battleMgr.spotUIObject = Prefab("SpotUI", go => {
            BattleSelectUI ui = go.AddComponent<BattleSelectUI>();
            ui.spotCamera = Add<Camera>("SpotCamera", go.transform);
            ui.barCamera = Add<Camera>("BarCamera", go.transform);
            ui.bgm = Music(go, "Spot");
            ui.background = Button(go.transform, "Background");
            ui.quitSpotButton = Button(go.transform, "Quit");
            ui.modelPosition = Obj("Model", go.transform).transform;
            ui.modelObjectRes = new string[] { "Spots/Spot0" };
            ui.playerInfoBar = Obj("PlayerInfo", go.transform);
            ui.hpItemCountLabel = Label(ui.playerInfoBar.transform, "HealthPotions");
            ui.crystalCountLabel = Label(ui.playerInfoBar.transform, "Crystal");
            ui.treasureObject = treasure;
            ui.monsterInfoObject = info;
            ui.hpButtonObject = itemButton;
            ui.unitButtons = new UIButton[8];
            for (int i = 0; i < ui.unitButtons.Length; i++) {
                ui.unitButtons[i] = Button(go.transform, "Slot" + i);
                ui.unitButtons[i].Hide(true);
            }
            ui.bossButtons = new UIButton[] { Button(go.transform, "Boss") };
            ui.bossButtons[0].Hide(true);
            ui.buffItems = new UIStateToggleBtn[4];
            for (int i = 0; i < ui.buffItems.Length; i++) {
                ui.buffItems[i] = Icon(Obj("Buff" + i, go.transform).transform, "Dmg Buff", "Armor Buff", "HP Buff", "EXP Buff");
                ui.buffItems[i].Hide(true);
            }
        });
        BattleFight();
    }
}

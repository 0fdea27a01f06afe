// Host (engine player stand-in): the fight's part of the BattleScene: the HUD with its pop-up
// prefabs, looting and capture, the drawing panel, the units' anchors and the round.
using System;
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes
{
    public static void BattleFight()
    {
        Obj("BattleCamera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Add<FPS>("FPS");

        // The BattleManager's queue shows a chain with the effect of its element.
        PlayerElements elements = (PlayerElements)UnityEngine.Object.FindObjectOfType(typeof(PlayerElements));
        elements.chainEffects = Array.ConvertAll(Enum.GetNames(typeof(Spell.Element)), name => Prefab("Chain" + name, go => { }));

        SpellDrawPanel panel = Add<SpellDrawPanel>("SpellDrawPanel");
        panel.track = Prefab("SpellTrack", go => { });

        BattleUnit unit = Add<BattleUnit>("BattleUnit");
        Transform u = unit.transform;
        unit.myself = Add<BattleMyself>("Myself", u);
        unit.myself.pet = Obj("Pet", unit.myself.transform).transform;
        unit.myWeapon = Add<BattleWeapon>("Weapon", u);
        unit.myWeapon.wand = Add<MeshRenderer>("Wand", unit.myWeapon.transform);
        unit.myWeapon.staff = Add<MeshRenderer>("Staff", unit.myWeapon.transform);
        unit.enemy = Add<BattleEnemy>("Enemy", u);
        Transform e = unit.enemy.transform;
        unit.enemy.human = Obj("Human", e);
        unit.enemy.humanHpbar = Obj("HumanHpbar", e);
        unit.enemy.humanPet = Obj("HumanPet", e).transform;
        unit.enemy.smallMonster = Obj("SmallMonster", e);
        unit.enemy.smallMonsterHpbar = Obj("SmallMonsterHpbar", e);
        unit.enemyBar = Obj("EnemyBar", u).transform;
        unit.bossBattleTxt = Prefab("BossBattleText", go => Label(go.transform, "Text", "BOSS BATTLE"));
        unit.bossBattleBgm = Prefab("BossBattleBgm", go => Music(go, "BossBattle").playOnAwake = true);
        // One scene for each eBattleScene, in its order.
        unit.scenes = new string[] { "Prefabs/BattleScene_HangDo" };
        Prefab("BattleScene_HangDo", go => Music(Obj("Bgm", go.transform), "HangDo"));

        GameHUD hud = Add<GameHUD>("GameHUD");
        Transform h = hud.transform;
        hud.hudCamera = Add<Camera>("HudCamera", h);
        hud.playerHp = Label(h, "PlayerHp");
        hud.aiHp = Label(h, "AiHp");
        hud.playerHpBar = Bar(h, "PlayerHpBar");
        hud.aiHpBar = Bar(h, "AiHpBar");
        hud.monsterElement = Add<UIStateToggleBtn>("MonsterElement", h);
        hud.monsterElement.states = Enum.GetNames(typeof(Spell.Element));
        hud.monsterElement.Hide(true);
        hud.angryPowerFull = Button(h, "AngryPowerFull");
        hud.angryPowerFull.Hide(true);
        hud.elementsPositionsRoot = Obj("Elements", h);
        hud.elementsPositions = Slots(hud.elementsPositionsRoot.transform, 7);
        hud.elementsPositionsRoot2 = Obj("Elements2", h);
        hud.elementsPositions2 = Slots(hud.elementsPositionsRoot2.transform, 14);
        hud.nextElementsPositions = Slots(Obj("NextElements", h).transform, PlayerDefault.kNextElementsCount);

        hud.battleText = Prefab("BattleText", go => go.AddComponent<LocalLabel>());
        hud.aiDamage = Pop("AiDamage", "");
        hud.playerDamage = Pop("PlayerDamage", "");
        hud.aiHealth = Pop("AiHealth", "");
        hud.playerHealth = Pop("PlayerHealth", "");
        hud.aiCriticalEN = hud.aiCriticalCN = Pop("AiCritical", "CRITICAL");
        hud.playerCriticalEN = hud.playerCriticalCN = Pop("PlayerCritical", "CRITICAL");
        hud.aiResistEN = hud.aiResistCN = Pop("AiResist", "RESIST");
        hud.playerResistEN = hud.playerResistCN = Pop("PlayerResist", "RESIST");
        hud.aiPetResist = Pop("AiPetResist", "PET RESIST");
        hud.playerPetResist = Pop("PlayerPetResist", "PET RESIST");
        hud.aiFrost = Pop("AiFrost", "FROST");
        hud.playerFrost = Pop("PlayerFrost", "FROST");
        hud.aiStun = Pop("AiStun", "STUN");
        hud.playerStun = Pop("PlayerStun", "STUN");
        hud.playerComboEN = hud.playerComboCN = Combo("PlayerCombo", "COMBO");
        hud.playerChainEN = hud.playerChainCN = Combo("PlayerChain", "CHAIN");

        hud.lootingUI = Add<LootingUI>("Looting", h);
        Transform l = hud.lootingUI.transform;
        hud.lootingUI.battleResult = Add<UIStateToggleBtn>("Result", l);
        hud.lootingUI.battleResult.states = new string[] { "WIN", "LOSE" };
        hud.lootingUI.rewardIcons = new UIStateToggleBtn[4];
        hud.lootingUI.rewardLabels = new SpriteText[4];
        hud.lootingUI.gemPositions = new Transform[4];
        for (int i = 0; i < 4; i++) {
            hud.lootingUI.rewardIcons[i] = Add<UIStateToggleBtn>("Icon" + i, l);
            hud.lootingUI.rewardIcons[i].states = new string[] { "EXP", "Gold", "WP" };
            hud.lootingUI.rewardIcons[i].Hide(true);
            hud.lootingUI.rewardLabels[i] = Label(l, "Reward" + i);
            hud.lootingUI.gemPositions[i] = Obj("Gem" + i, l).transform;
        }

        l.position = Offscreen;
        Move(l.gameObject, "MoveIn", Vector3.zero);
        Move(l.gameObject, "MoveOut", Offscreen);

        hud.captureUI = Add<CaptureUI>("Capture", h);
        Transform c = hud.captureUI.transform;
        hud.captureUI.normalCaptureBtn = Button(c, "Capture");
        hud.captureUI.capturePercent = Label(c, "Percent");
        hud.captureUI.toolTip = Label(c, "ToolTip", "Tap to capture the weakened monster");
        hud.captureUI.toolTip.Hide(true);
        c.position = Offscreen;
        Move(c.gameObject, "MoveIn", Vector3.zero);
        Move(c.gameObject, "MoveOut", Offscreen);

        GameObject magic = Obj("Script_Magic");
        PlayMakerFSM fsm = magic.AddComponent<PlayMakerFSM>();
        fsm.FsmName = "Avatar_Round";
        fsm.FsmVariables.FloatVariables.Add(new FsmFloat { Name = "Avatar_Current_Spell_Bonus" });
        magic.AddComponent<BattleRound>();
    }

    static ProgressBar Bar(Transform parent, string name)
    {
        ProgressBar bar = Add<ProgressBar>(name, parent);
        bar.fill = Obj("Fill", bar.transform).transform;
        return bar;
    }

    static Transform[] Slots(Transform parent, int count)
    {
        Transform[] slots = new Transform[count];
        for (int i = 0; i < count; i++) {
            slots[i] = Obj("Slot" + i, parent).transform;
        }
        return slots;
    }

    /// <summary>
    /// A pop-up prefab: a label, its number set by the HUD.
    /// </summary>
    static GameObject Pop(string name, string text)
    {
        return Prefab(name, go => go.AddComponent<SpriteText>().Text = text);
    }

    static GameObject Combo(string name, string text)
    {
        return Prefab(name, go => {
            Label(go.transform, "Text", text);
            go.AddComponent<ComboUI>().comboNumber = Label(go.transform, "Number");
        });
    }
}

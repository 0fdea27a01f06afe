// Host (engine player stand-in): the Mirror World arena: the opponents' holders, the stamina and
// cooldown buttons, the VS screen, the registration screen with its magic code box and the arena
// contest.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Controls uses reflection to give each public label, button, name label, portrait and
    /// Transform field a child named after the field, so the lines below can set text on these
    /// children and reparent them. Each of the five holders gets named children and a button,
    /// stored in playerButtons at the same index. The not-enough box comes from GO's GlobalUI, so
    /// Initial must come first. Both reward icons list every RewardItem.Type name and start hidden.
    /// </summary>
    public static void MirrorWorld()
    {
        GameObject register = Prefab("RegisterPlayer", b => {
            RegisterPlayerUI ui = b.AddComponent<RegisterPlayerUI>();
            ui.nameField = Add<SysInputField>("Name", b.transform);
            ui.nameField.tapButton = ui.nameField.gameObject.AddComponent<UIButton>();
            ui.nameField.textLabel = NameLabel(ui.nameField.transform, "Text");
            ui.okButton = Button(b.transform, "OK");
        });
        GameObject showMc = Box<ShowMagicCodeUI>("ShowMagicCode", true);
        ShowMagicCodeUI mc = showMc.GetComponent<ShowMagicCodeUI>();
        Label(mc.transform, "Title", "Your magic code");
        mc.magicCodeLb = Label(mc.transform, "MagicCode");
        mc.okLabel.stringKey = "LOC_MSG_OK";
        GameObject vs = Prefab("BattleVS", b => { Controls(b.AddComponent<BattleVSUI>()); Move(b, "Move_Out", Offscreen); });

        GameObject arena = Obj("Arena");
        BattlePVPGUI gui = arena.AddComponent<BattlePVPGUI>();
        BattlePVPManager pvp = arena.AddComponent<BattlePVPManager>();
        Controls(gui);
        gui.freeRefreshLabel.Text = "Free refresh";
        gui.freeRefreshLabel.transform.SetParent(gui.freeRefreshButton.transform, false);
        gui.remainTimeCountdown = Add<CountdownLabel>("Countdown", gui.freeRefreshButton.transform);
        gui.clearCDCosts.transform.SetParent(gui.clearCDButton.transform, false);
        gui.clearCDCountdown = Add<CountdownLabel>("Countdown", gui.clearCDButton.transform);
        gui.createPlayerUI = register;
        gui.showMcUI = showMc;
        gui.vsUIObject = vs;
        gui.payToRecoverObject = GO.Get<GlobalUI>().notEnoughMsgBox;
        gui.battleCooldownObject = Notice("BattleCooldown", "Wait for the cooldown");
        gui.battleCooldownCompleteObject = Notice("BattleCooldownComplete", "Cooldown cleared");
        gui.recoverSuccessObject = Notice("RecoverSuccess", "Stamina recovered");
        gui.pvpManager = pvp;
        pvp.playerHolders = new Transform[5];
        gui.playerButtons = new UIButton[pvp.playerHolders.Length];
        for (int i = 0; i < pvp.playerHolders.Length; i++) {
            Transform holder = pvp.playerHolders[i] = Obj("Opponent" + (i + 1), arena.transform).transform;
            SpriteText level = Label(holder, "UI_Label_LV");
            NameLabel(level.transform, "PlayerNameLabel");
            Label(level.transform, "UI_Label_RankNum");
            gui.playerButtons[i] = Button(holder, "Button");
            Button(holder, "Defeated");
            Obj("Selected", holder);
            Obj("Player", holder);
            Obj("Pet", holder);
        }

        ArenaContest contest = Controls(Add<ArenaContest>("ArenaContest"));
        contest.championRewardTypeIcon = RewardIcon(contest.transform, "championRewardTypeIcon");
        contest.runnerupRewardTypeIcon = RewardIcon(contest.transform, "runnerupRewardTypeIcon");
        contest.championRewardAmountLabel.Hide(true);
        contest.runnerupRewardAmountLabel.Hide(true);
    }

    /// <summary>
    /// Gives each label, button, name label, portrait and place field of ui a child named after it.
    /// </summary>
    static T Controls<T>(T ui) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            Transform parent = ui.transform;
            if (f.FieldType == typeof(SpriteText)) {
                f.SetValue(ui, Label(parent, f.Name));
            } else if (f.FieldType == typeof(UIButton)) {
                f.SetValue(ui, Button(parent, f.Name));
            } else if (f.FieldType == typeof(SysFontLabel)) {
                f.SetValue(ui, NameLabel(parent, f.Name));
            } else if (f.FieldType == typeof(FriendsPortrait)) {
                f.SetValue(ui, Add<FriendsPortrait>(f.Name, parent));
            } else if (f.FieldType == typeof(Transform)) {
                f.SetValue(ui, Obj(f.Name, parent).transform);
            }
        }
        return ui;
    }

    /// <summary>
    /// A player's name, drawn by the system font on its own mesh.
    /// </summary>
    static SysFontLabel NameLabel(Transform parent, string name)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<MeshRenderer>();
        return go.AddComponent<SysFontLabel>();
    }

    /// <summary>
    /// A notice prefab with its title and its close button, which calls DestroyMe.
    /// </summary>
    static GameObject Notice(string name, string title)
    {
        return Prefab(name, b => { Calls(Button(b.transform, "Close"), b.AddComponent<DestroyTweenObject>(), "DestroyMe"); Label(b.transform, "Title", title); });
    }

    static UIStateToggleBtn RewardIcon(Transform parent, string name)
    {
        UIStateToggleBtn icon = Add<UIStateToggleBtn>(name, parent);
        icon.states = Enum.GetNames(typeof(RewardItem.Type));
        icon.Hide(true);
        return icon;
    }
}

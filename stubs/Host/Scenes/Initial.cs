// Host (engine player stand-in): the Initial scene: the title with GameMain, and the objects the
// game finds globally, kept across loads as children of the GO object (SoundManager keeps itself).
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the GO object's children first, then SoundManager, TitleUI and GameMain at the top
    /// level. Prefab runs its build before returning, so the GetComponent calls right after each
    /// Box find the component Box added and can give it more labels and icons. GameObjects fills
    /// each database from its JSON file through SceneData.Fill and gives PlayerManager its four
    /// prefabs; Initial ignores the PlayerManager it returns. GameMain receives the TitleUI, and
    /// the touch-to-play label gets a UIButton that calls GameMain.OnTouchToPlay.
    /// </summary>
    public static void Initial()
    {
        Transform go = Add<GO>("GO").transform;
        Add<UIManager>("UIManager", go);
        Add<GameEventMgr>("GameEventMgr", go);
        SceneData.Fill(Add<Language>("Language", go), "strings.json");
        GameObjects(go);

        GlobalUI ui = Add<GlobalUI>("GlobalUI", go);
        ui.loadingIndicator = Prefab("LoadingIndicator", b => { });
        ui.levelUpObj = Prefab("LevelUp", b => {
            LevelUpUI levelUp = b.AddComponent<LevelUpUI>();
            Label(b.transform, "Title", "Level up!");
            foreach (string share in new string[] { "Facebook", "Twitter", "Weibo", "Close" }) {
                Calls(Button(b.transform, share), levelUp, "OnTap" + share);
            }
        });
        Prefab("BeginnerRewards", b => { b.AddComponent<BeginnerRewardsUI>(); Label(b.transform, "Title", "Beginner rewards"); });
        ui.commonMsgBox = Box<CommonMsgBox>("CommonMsgBox", true);
        ui.commonMsgBoxWithoutClose = Box<CommonMsgBoxWithoutClose>("CommonMsgBoxWithoutClose", false);
        ui.helpMsgBox = Box<CommonMsgBox>("HelpMsgBox", true);
        ui.rewardMsgBox = Box<RewardMsgBox>("RewardMsgBox", true);
        RewardMsgBox reward = ui.rewardMsgBox.GetComponent<RewardMsgBox>();
        reward.rewardUIs = new RewardItemUI[] { RewardSlot(reward.transform, "Reward1"), RewardSlot(reward.transform, "Reward2"), RewardSlot(reward.transform, "Reward3") };
        ui.purchaseConfirmMsgBox = Box<PurchaseConfirmMsgBox>("PurchaseConfirmMsgBox", true);
        PurchaseConfirmMsgBox confirm = ui.purchaseConfirmMsgBox.GetComponent<PurchaseConfirmMsgBox>();
        confirm.countLabel = Label(confirm.transform, "Count");
        confirm.icon = Icon(confirm.transform, "GOLD", "CRYSTAL");
        ui.notEnoughMsgBox = Box<NotEnoughMsgBox>("NotEnoughMsgBox", true);
        NotEnoughMsgBox notEnough = ui.notEnoughMsgBox.GetComponent<NotEnoughMsgBox>();
        notEnough.messageLabel2 = LocalLabel(notEnough.transform, "Message2");
        notEnough.countLabel = Label(notEnough.transform, "Count");
        notEnough.icon = Icon(notEnough.transform, "WP", "Crystal", "Gold");
        ui.commonMsgBox2 = Box2<CommonMsgBox2>("CommonMsgBox2");
        ui.notEnoughMsgBox2 = Box2<NotEnoughMsgBox2>("NotEnoughMsgBox2");
        NotEnoughMsgBox2 notEnough2 = ui.notEnoughMsgBox2.GetComponent<NotEnoughMsgBox2>();
        notEnough2.countLabel = Label(notEnough2.transform, "Count");
        notEnough2.icon = Icon(notEnough2.transform, "WP", "Crystal", "Gold");

        SocialNetwork social = Add<SocialNetwork>("SocialNetwork", go);
        social.defaultMsgEn = "I am drawing spells and fighting monsters!";
        social.defaultMsgCn = social.defaultMsgEn;
        Purchase purchase = Add<Purchase>("Purchase", go);
        purchase.purchaseSuccess = Notice("PurchaseSuccess", "Purchase done");
        purchase.purchaseFailed = Notice("PurchaseFailed", "Purchase failed");

        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.titleBGM = Clip("Title");
        sound.homeBGM = Clip("Home");
        sound.mirrorWorldBGM = Clip("MirrorWorld");
        sound.mapBGM = Clip("Map");
        sound.audio.loop = true;
        Fade(sound, "Fade_Out_Half", 0.5f);
        Fade(sound, "Fade_In", 1f);

        TitleUI title = Add<TitleUI>("Title");
        title.loadingLabel = Label(title.transform, "Loading", "Loading...");
        title.versionLabel = Label(title.transform, "Version");
        title.touchToPlayLabel = Label(title.transform, "TouchToPlay", "Touch to play");
        title.settingsBoxObj = Notice("SettingsBox", "Settings");
        title.guiButtons = new UIButton[] { Calls(Button(title.transform, "Settings"), title, "OnTapSettings"),
            Calls(Button(title.transform, "Facebook"), title, "OnTapFacebook"), Calls(Button(title.transform, "Twitter"), title, "OnTapTwitter") };
        GameMain main = Add<GameMain>("GameMain");
        main.titleUI = title;
        // The label is the touch-to-play button's face, shown with it.
        Calls(title.touchToPlayLabel.gameObject.AddComponent<UIButton>(), main, "OnTouchToPlay");
    }

    /// <summary>
    /// The databases filled from the data files and the PlayerManager with its prefabs.
    /// </summary>
    public static PlayerManager GameObjects(Transform parent)
    {
        GameObject root = Obj("GameObjects", parent);
        SpellDatabase spells = root.AddComponent<SpellDatabase>();
        SceneData.Fill(spells, "spells.json");
        // The lambda captures the loop's spell, but Prefab runs it at once, so each icon gets its
        // own spell's id.
        foreach (Spell spell in spells.items) {
            spell.icon = Prefab("SpellIcon" + spell.id, go => Label(go.transform, "Id", spell.id.ToString()));
        }
        SceneData.Fill(root.AddComponent<ItemDatabase>(), "items.json");
        SceneData.Fill(root.AddComponent<GemDatabase>(), "gems.json");
        SceneData.Fill(root.AddComponent<MonsterDatabase>(), "monsters.json");
        SceneData.Fill(root.AddComponent<PlayerTemplate>(), "player_levels.json");
        SceneData.Fill(root.AddComponent<MonsterTemplate>(), "monster_levels.json");
        PlayerManager pm = root.AddComponent<PlayerManager>();
        pm.PlayerObject = Prefab("PlayerObject", b => b.AddComponent<Player>());
        pm.MonsterObject = Prefab("MonsterObject", b => b.AddComponent<MonsterBehaviour>());
        pm.HumanMonsterObject = Prefab("HumanMonsterObject", b => b.AddComponent<MonsterBehaviour>());
        pm.PetObject = Prefab("PetObject", b => b.AddComponent<MonsterBehaviour>());
        return pm;
    }

    /// <summary>
    /// A message box prefab: the message, the OK button with its text and, if close, the close button.
    /// </summary>
    static GameObject Box<T>(string name, bool close) where T : CommonMsgBox
    {
        return Prefab(name, b => {
            T box = b.AddComponent<T>();
            box.messageLabel = LocalLabel(b.transform, "Message");
            box.okButton = Button(b.transform, "OK");
            box.okLabel = LocalLabel(box.okButton.transform, "Label");
            box.closeButton = close ? Button(b.transform, "Close") : null;
        });
    }

    static GameObject Box2<T>(string name) where T : CommonMsgBox2
    {
        return Prefab(name, b => {
            T box = b.AddComponent<T>();
            box.messageLabel = LocalLabel(b.transform, "Message");
            box.button1 = Button(b.transform, "Button1");
            box.button1Label = LocalLabel(box.button1.transform, "Label");
            box.button2 = Button(b.transform, "Button2");
            box.button2Label = LocalLabel(box.button2.transform, "Label");
            box.closeButton = Button(b.transform, "Close");
        });
    }

    static UIStateToggleBtn Icon(Transform parent, params string[] states)
    {
        UIStateToggleBtn icon = Add<UIStateToggleBtn>("Icon", parent);
        icon.states = states;
        return icon;
    }

    public static RewardItemUI RewardSlot(Transform parent, string name)
    {
        RewardItemUI slot = Add<RewardItemUI>(name, parent);
        slot.icon = Icon(slot.transform, "Gold", "Crystal", "EXP");
        slot.countLabel = Label(slot.transform, "Count");
        return slot;
    }

    static void Fade(SoundManager sound, string name, float volume)
    {
        iTweenEvent fade = sound.gameObject.AddComponent<iTweenEvent>();
        fade.tweenName = name;
        fade.type = iTweenEvent.TweenType.AudioTo;
        fade.volume = volume;
    }

    /// <summary>
    /// A music player looping its placeholder clip.
    /// </summary>
    static AudioSource Music(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        source.loop = true;
        return source;
    }

    static AudioClip Clip(string name)
    {
        return (AudioClip)Resources.Load("Sounds/" + name, typeof(AudioClip));
    }
}

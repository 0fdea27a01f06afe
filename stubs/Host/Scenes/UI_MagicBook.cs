// Host (engine player stand-in): the spell book scene, one icon for each spell of the database.
using UnityEngine;

public static partial class Scenes
{
    public static void UI_MagicBook()
    {
        GameObject effect = Prefab("LearnSpellEffect", go => { });
        GameObject tutorial = Prefab("Level20Tutorial", go => {
            Label(go.transform, "Title", "Level 20 tutorial");
            go.AddComponent<Tutorial3>().dialogText = LocalLabel(go.transform, "Dialog");
        });

        Transform book = Obj("MagicBook").transform;
        SpellUIManager ui = book.gameObject.AddComponent<SpellUIManager>();
        ui.learnSpellEffect = effect;
        ui.level20Tutorial = tutorial;
        ui.levelLabel = Label(book, "Level");
        ui.returnHomeButton = Button(book, "Home");
        ui.helpButton = Button(book, "Help");
        ui.backButton = Button(book, "Back");

        ui.playerInfoGUI = Add<PlayerInfoMinGUI>("PlayerInfo", book);
        ui.playerInfoGUI.levelLabel = Label(ui.playerInfoGUI.transform, "Level");
        ui.playerInfoGUI.goldLabel = Label(ui.playerInfoGUI.transform, "Gold");
        ui.playerInfoGUI.crystalLabel = Label(ui.playerInfoGUI.transform, "Crystal");

        Transform spells = Obj("Spells", book).transform;
        foreach (Spell spell in GO.Get<SpellDatabase>().items) {
            UIButton button = Button(spells, "Spell" + spell.id);
            SpellUI icon = button.gameObject.AddComponent<SpellUI>();
            icon.spellId = spell.id;
            icon.button = button;
            icon.levelLabel = Label(button.transform, "Level");
        }

        ui.spellInfo = Obj("SpellInfo", book);
        Transform info = ui.spellInfo.transform;
        ui.learnButton = Button(info, "Learn");
        ui.learnLabel = Label(ui.learnButton.transform, "Label", "Learn");
        ui.unlockSpellPanel = Obj("Unlocked", info);
        Transform unlocked = ui.unlockSpellPanel.transform;
        ui.spellName = LocalLabel(unlocked, "Name");
        ui.spellDesc = LocalLabel(unlocked, "Desc");
        ui.spellPrice = Label(unlocked, "Price");
        ui.passiveFlag = Label(unlocked, "Passive", "Passive");
        ui.spellElemIconPos = Obj("Element", unlocked).transform;
        ui.lockedSpellPanel = Obj("Locked", info);
        ui.levelRequireLabel = Label(ui.lockedSpellPanel.transform, "LevelRequire");

        ui.learnSpellUI = Add<LearnSpellUI>("LearnSpell", book);
        ui.learnSpellUI.spellName = LocalLabel(ui.learnSpellUI.transform, "Name");
        ui.learnSpellUI.okButton = Button(ui.learnSpellUI.transform, "OK");
    }
}

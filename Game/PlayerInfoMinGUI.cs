/*
 * Fills the labels from the local player once, at Start. Later changes appear only when something
 * calls UpdateUI again.
 */
using UnityEngine;

/// <summary>
/// The small player bar: level, gold and crystals.
/// </summary>
public class PlayerInfoMinGUI : MonoBehaviour
{
    public SpriteText levelLabel;
    public SpriteText goldLabel;
    public SpriteText crystalLabel;

    void Start()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        // PlayerManager must already hold localPlayer, or the reads below fail.
        Player player = GO.Get<PlayerManager>().localPlayer;
        levelLabel.Text = Utility.LevelString(player.level);
        goldLabel.Text = Utility.NumberToString(player.gold);
        crystalLabel.Text = Utility.NumberToString(player.crystal);
    }
}

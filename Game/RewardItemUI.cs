/*
 * One reward slot's view: a state-toggled icon and a count label.
 */
using UnityEngine;

public class RewardItemUI : MonoBehaviour
{
    public UIStateToggleBtn icon;
    public SpriteText countLabel;
}

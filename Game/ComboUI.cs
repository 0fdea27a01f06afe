/*
 * Holds the label GameHUD fills with a combo or chain count.
 */
using UnityEngine;

public class ComboUI : MonoBehaviour {

    public SpriteText comboNumber;

}

/*
 * Sets a SpriteText label's text from a localization key through Language.LocalizeLabel,
 * automatically at Start unless auto is false.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteText))]
[AddComponentMenu("Wizard World/Local Label")]
public class LocalLabel : MonoBehaviour {
    public string stringKey;
    public TextAsset enFont;
    public TextAsset cnFont;
    public float enFontSize;
    public float cnFontSize;
    public bool auto = true;
    
	public void SetKey(string key) {
		stringKey = key;
		GO.Get<Language>().LocalizeLabel(this);
	}
	
    /// <summary>
    /// Looks up the component again on every read.
    /// </summary>
    public SpriteText labelControl {
        get { return GetComponent<SpriteText>(); }
    }

    void Start() {
        if(auto) {
            GO.Get<Language>().LocalizeLabel(this);
        }
    }
}

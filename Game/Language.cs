using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The string table of each language by key. A key the current language lacks falls back to
/// English, and an unknown key shows as itself.
/// </summary>
public class Language : MonoBehaviour
{
    public LocalLanguage local;
    public Dictionary<string, string> en = new Dictionary<string, string>();
    public Dictionary<string, string> cn = new Dictionary<string, string>();

    public string Get(string key)
    {
        string text;
        if ((local == LocalLanguage.CN && cn.TryGetValue(key, out text)) || en.TryGetValue(key, out text)) {
            return text;
        }
        return key;
    }

    public void LocalizeLabel(LocalLabel label)
    {
        if (!string.IsNullOrEmpty(label.stringKey)) {
            label.labelControl.Text = Get(label.stringKey);
        }
    }

    /// <summary>
    /// Shows the image's state named after the current language.
    /// </summary>
    public void LocalizeImage(LocalImage image)
    {
        image.GetComponent<UIStateToggleBtn>().SetToggleState(local.ToString());
    }

    public void UpdateUI(GameObject root)
    {
        foreach (LocalLabel label in root.GetComponentsInChildren<LocalLabel>()) {
            LocalizeLabel(label);
        }
        foreach (LocalImage image in root.GetComponentsInChildren<LocalImage>()) {
            LocalizeImage(image);
        }
    }
}

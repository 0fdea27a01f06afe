using UnityEngine;

public class Language : MonoBehaviour
{
    public LocalLanguage local;

    public string Get(string key)
    {
        return null;
    }

    public void LocalizeLabel(LocalLabel label)
    {
    }

    public void LocalizeImage(LocalImage image)
    {
    }

    public void UpdateUI(GameObject root)
    {
    }
}

using UnityEngine;
 
public class Tutorial : ModelUI
{
    public LocalLabel dialogText;

    public virtual void Start()
    {
        // Survives scene loads; a tutorial left from an earlier scene gives way to this one, so a
        // single instance persists across scenes.
        foreach (Tutorial other in FindObjectsOfType(typeof(Tutorial)))
        {
            if (other != this)
                Destroy(other.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    
    public void SetVisible(bool visible)
    {
        Utility.SetVisibleRecursively(gameObject, visible);
    }
}

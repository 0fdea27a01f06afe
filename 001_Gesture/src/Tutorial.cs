using UnityEngine;
 
public class Tutorial : ModelUI
{
    public LocalLabel dialogText;

    public virtual void Start()
    {
        // Survives scene loads, so a single instance persists across scenes.
        DontDestroyOnLoad(gameObject);
    }
    
    public void SetVisible(bool visible)
    {
        Utility.SetVisibleRecursively(gameObject, visible);
    }
}

using UnityEngine;

/// <summary>
/// The story of an area, shown on its first entry; closing it runs closeDelegate.
/// </summary>
public class StoryBoardUI : MonoBehaviour
{
    public int area;
    public bool clearAll;
    public VoidDelegate closeDelegate;
    public GameObject[] boards;
    public UIButton closeButton;

    void Start()
    {
        for (int i = 0; i < boards.Length; i++) {
            boards[i].SetActiveRecursively(i == area);
        }
        closeButton.SetValueChangedDelegate(OnTapClose);
    }

    void OnTapClose(IUIObject uo)
    {
        closeDelegate();
        Destroy(gameObject);
    }
}

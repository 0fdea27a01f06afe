using UnityEngine;

public class StoryBoardUI : MonoBehaviour
{
    public int area;
    public bool clearAll;
    public VoidDelegate closeDelegate;
}

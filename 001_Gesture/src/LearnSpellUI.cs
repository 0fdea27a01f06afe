using UnityEngine;

public class LearnSpellUI : MonoBehaviour
{
    public void Show(Spell spell)
    {
    }
}

using UnityEngine;

/// <summary>
/// The panel for the first learn of an element spell: it names the spell, and OK learns it.
/// </summary>
public class LearnSpellUI : MonoBehaviour
{
    public LocalLabel spellName;
    public UIButton okButton;

    void Start()
    {
        okButton.SetValueChangedDelegate(OnTapOK);
        gameObject.SetActiveRecursively(false);
    }

    public void Show(Spell spell)
    {
        gameObject.SetActiveRecursively(true);
        spellName.SetKey(spell.nameKey);
    }

    void OnTapOK(IUIObject obj)
    {
        gameObject.SetActiveRecursively(false);
        GO.Get<SpellUIManager>().DidLearnSpell();
    }
}

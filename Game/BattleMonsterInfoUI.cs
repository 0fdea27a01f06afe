using UnityEngine;

/// <summary>
/// The monster of a slot: name, level and element; closing the box runs callback.
/// </summary>
public class BattleMonsterInfoUI : MonoBehaviour
{
    public MapMonster monster;
    public MessageBoxCallback callback;
    public LocalLabel nameLabel;
    public SpriteText levelLabel;
    public UIStateToggleBtn elementIcon;
    public UIButton closeButton;

    void Start()
    {
        Monster m = GO.Get<MonsterDatabase>().GetById(monster.id);
        nameLabel.SetKey(m.nameKey);
        levelLabel.Text = monster.level.ToString();
        elementIcon.SetToggleState(m.element.ToString());
        closeButton.SetValueChangedDelegate(OnTapClose);
    }

    void OnTapClose(IUIObject uo)
    {
        callback(true);
        Destroy(gameObject);
    }
}

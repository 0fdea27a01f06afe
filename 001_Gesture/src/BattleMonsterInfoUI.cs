using UnityEngine;

public class BattleMonsterInfoUI : MonoBehaviour
{
    public MapMonster monster;
    public MessageBoxCallback callback;
}

/*
 * Holds no logic, only public references to the human and small-monster enemy objects, their
 * chest, hand and foot parts, health bars, element marks and the human's pet transform.
 */
using UnityEngine;

public class BattleEnemy : MonoBehaviour
{
    public GameObject human;
    public GameObject humanChest;
    public GameObject humanHand;
    public GameObject humanFoot;

    public Transform humanPet;

    public Transform humanElementMark;

    public GameObject humanHpbar;

    public GameObject smallMonster;
    public GameObject smallMonsterChest;
    public GameObject smallMonsterHand;
    public GameObject smallMonsterFoot;
    public GameObject smallMonsterHpbar;
    public Transform smallMonsterElementMark;
}

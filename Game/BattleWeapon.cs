/*
 * Holds the battle weapon's root object and its wand and staff renderers.
 */
using UnityEngine;

public class BattleWeapon : MonoBehaviour
{
    public GameObject top;
    public MeshRenderer wand;
    public MeshRenderer staff;
}

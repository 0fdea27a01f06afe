/*
 * Holds only public references to the player's eye, face, foot and front objects and pet
 * transform.
 */
using UnityEngine;

public class BattleMyself : MonoBehaviour
{
    public GameObject eye;
    public GameObject face;
    public GameObject foot;
    public GameObject front;

    public Transform pet; 
}

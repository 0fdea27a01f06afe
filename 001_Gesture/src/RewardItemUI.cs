using UnityEngine;

public class RewardItemUI : MonoBehaviour
{
}

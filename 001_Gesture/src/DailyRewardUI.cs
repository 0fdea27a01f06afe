using UnityEngine;

public class DailyRewardUI : MonoBehaviour
{
    public const int kMinDay = 1;
    public const int kMaxDay = 7;
}

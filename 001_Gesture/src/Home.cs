using UnityEngine;

public class Home : MonoBehaviour
{
    public static bool Exists()
    {
        return false;
    }

    public static void Enter(string page = "")
    {
    }

    public void CheckDailyRewards()
    {
    }
}

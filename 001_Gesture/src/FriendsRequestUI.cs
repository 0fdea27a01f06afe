using UnityEngine;

public class FriendsRequestUI : MonoBehaviour
{
    public static FriendInfo[] requestList;
}

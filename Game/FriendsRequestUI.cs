using UnityEngine;

/// <summary>
/// The friend requests FriendsUI found, one at a time: accept makes the asker a friend, refuse
/// declines; after the last one the friend list comes back.
/// </summary>
public class FriendsRequestUI : MonoBehaviour
{
    public static FriendInfo[] requestList;

    public FriendsSlotUI slot;
    public UIButton acceptButton;
    public UIButton refuseButton;

    private int m_Index;

    void Start()
    {
        acceptButton.SetValueChangedDelegate(OnTapAccept);
        refuseButton.SetValueChangedDelegate(OnTapRefuse);
        slot.info = requestList[m_Index];
    }

    void OnTapAccept(IUIObject uo)
    {
        PlayerNetwork.FriendAdd(GO.Get<PlayerManager>().localPlayer.magicCode, new string[] { requestList[m_Index].magicCode }, Answered);
    }

    void OnTapRefuse(IUIObject uo)
    {
        PlayerNetwork.FriendRemove(GO.Get<PlayerManager>().localPlayer.magicCode, new string[] { requestList[m_Index].magicCode }, Answered);
    }

    void Answered(bool success, int errCode)
    {
        if (!success) {
            GlobalUI.ShowNetworkError(errCode);
        } else if (++m_Index < requestList.Length) {
            slot.info = requestList[m_Index];
        } else {
            Destroy(gameObject);
            GO.Get<FriendsUI>().UpdateFriendList();
        }
    }
}

using UnityEngine;

public class PlayerGiftsMsgBox : MonoBehaviour
{
    public PlayerGift[] gifts;
}

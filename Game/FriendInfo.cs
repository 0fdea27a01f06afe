/*
 * Plain data for one friend, which a slot reads to draw its portrait, name and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendInfo {

    public string magicCode;
    public string nickName;
    public WWData.PlayerGender gender;
    public int level;
    public bool showHat;
    public List<int> portrait;          // item id

}

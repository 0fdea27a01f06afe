/*
 * Tutorial scene setup that gives the local player item 5 from the item database, equips it,
 * refreshes the player's look and saves, then places the pet model whose id matches, using the
 * same parallel petIds and petObjects arrays as the first tutorial.
 */
using UnityEngine;

public class Tutorial2 : Tutorial
{
    public Transform petPosition;

    public GameObject[] petObjects;
    public int[] petIds;

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        ItemDatabase itemDatabase = GO.Get<ItemDatabase>();
        PlayerManager playerMgr = GO.Get<PlayerManager>();

        // The result is used without a check, so item 5 must exist in the database.
        var item = itemDatabase.GetById(5);
        playerMgr.localPlayer.AddItem(PlayerItem.FromRawItem(item));

        playerMgr.localPlayer.EquipItem(item.id);
        playerMgr.localPlayer.RefreshRenderer();

        // Saved after adding and equipping, so the stored data includes the new item as equipped.
        playerMgr.SavePlayerData();

        int petId = playerMgr.localPlayer.pet.monster.id;
        for (int i = 0 ; i < petIds.Length ; ++ i)
        {
            if (petId == petIds[i])
            {
                var pet = Object.Instantiate(petObjects[i]) as GameObject;
                pet.transform.parent = petPosition;
                Utility.ResetLocalTransform(pet.transform);
            }
        }
    }
}

/*
 * Sets up a tutorial scene: it hides the global indicator on load, places the model for the local
 * player's pet under petPosition, and on request spawns a scripted AI opponent with fixed low
 * stats. petIds and petObjects are parallel arrays indexed together.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial1 : Tutorial
{
    public GameObject battleDirectorObject;
    public GameObject battleLeftDorObject;

    public Player battleDirector
    {
        get;
        set;
    }

    public Transform petPosition;

    public GameObject[] petObjects;
    public int[] petIds;

    private void Awake()
    {
        // Awake runs before this object's Start, so the indicator is already hidden when setup
        // begins.
        GO.Get<GlobalUI>().HideIndicator();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        PersonalInfoMgr.tutorialShow = true;
        PlayerManager playerMgr = GO.Get<PlayerManager>();
        // Each index whose id matches spawns a copy, so duplicate ids spawn several pets and no
        // match spawns none; petObjects must be at least as long as petIds.
        int petId = playerMgr.localPlayer.pet.monster.id;
        for (int i = 0 ; i < petIds.Length ; ++ i)
        {
            if (petId == petIds[i])
            {
                var pet = Object.Instantiate(petObjects[i]) as GameObject;
                pet.transform.parent = petPosition;
                // Reset after parenting so the pet sits exactly on petPosition with unit scale and
                // no rotation.
                Utility.ResetLocalTransform(pet.transform);
            }
        }
    }

    public void CreateBattleDirector()
    {
        // The left-door object is spawned without keeping a reference to it.
        Object.Instantiate(battleLeftDorObject);

        var aiGameObject = GameObject.Instantiate(battleDirectorObject) as GameObject;
        battleDirector = aiGameObject.GetComponent<Player>();
        battleDirector.type = CreatureType.AIPLAYER;
        battleDirector.nickName = "Trainer";
        battleDirector.level = 1;
        battleDirector.showHat = true;
        // New lists copy the defaults, so later changes to the director's lists leave the shared
        // defaults untouched.
        battleDirector.AddSpells(new List<int>(PlayerDefault.kInitialSpellList));
        battleDirector.specialItemCounts = new List<int>(SpecialItem.initialCounts);
        battleDirector.battleBoostItems = new List<WWData.IntValuePair>();

        battleDirector.healthTotal = 50.0f;
        // Health starts equal to healthTotal, so the director begins at full health.
        battleDirector.health = 50.0f;
        battleDirector.damage = 10.0f;
        battleDirector.armor = 5.0f;
        battleDirector.critical = 0.05f;
    }
}

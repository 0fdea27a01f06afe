using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A hunt's find: one catchable monster of the spot joins the pets, then completeDelegate runs.
/// </summary>
public class MapCapturePet : MonoBehaviour
{
    public MapSpot spot;
    public VoidDelegate completeDelegate;
    public LocalLabel nameLabel;
    public float showTime = 2f;

    void Start()
    {
        MonsterDatabase db = GO.Get<MonsterDatabase>();
        List<MapMonster> pets = new List<MapMonster>(spot.monsters).FindAll(m => db.GetById(m.id).catchable);
        Monster pet = db.GetById(pets[Random.Range(0, pets.Count)].id);
        nameLabel.SetKey(pet.nameKey);
        PetMgr.AddPet(pet.id);
        Invoke("OnShowEnd", showTime);
    }

    void OnShowEnd()
    {
        completeDelegate();
        Destroy(gameObject);
    }
}

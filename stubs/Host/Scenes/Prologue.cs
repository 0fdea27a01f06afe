// Host (engine player stand-in): the Prologue scene, the first tutorial (Tutorial1: the dialog,
// the player's pet on its stand, the trainer it creates), and the prefabs of the later parts
// (Tutorial2, Tutorial4) that the graphs instantiate.
using UnityEngine;

public static partial class Scenes
{
    public static void Prologue()
    {
        Tutorial1 tutorial = Add<Tutorial1>("Tutorial1");
        TutorialParts(tutorial, out tutorial.petPosition, out tutorial.petObjects, out tutorial.petIds);
        tutorial.battleDirectorObject = GO.Get<PlayerManager>().PlayerObject;
        tutorial.battleLeftDorObject = Prefab("BattleLeftDoor", go => { });

        Prefab("Tutorial2", go => {
            Tutorial2 next = go.AddComponent<Tutorial2>();
            TutorialParts(next, out next.petPosition, out next.petObjects, out next.petIds);
        });
        Prefab("Tutorial4", go => go.AddComponent<Tutorial4>().dialogText = LocalLabel(go.transform, "Dialog"));
    }

    /// <summary>
    /// A tutorial's dialog, and the stand showing the model of the player's pet.
    /// </summary>
    static void TutorialParts(Tutorial tutorial, out Transform petPosition, out GameObject[] petObjects, out int[] petIds)
    {
        tutorial.dialogText = LocalLabel(tutorial.transform, "Dialog");
        tutorial.dialogText.gameObject.AddComponent<MeshRenderer>();
        petPosition = Obj("PetPosition", tutorial.transform).transform;
        MonsterDatabase monsters = GO.Get<MonsterDatabase>();
        petIds = new int[] { 1, 2, 3 };
        petObjects = System.Array.ConvertAll(petIds, id => (GameObject)Resources.Load(monsters.GetById(id).model, typeof(GameObject)));
    }
}

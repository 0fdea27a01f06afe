// Host (engine player stand-in): the UI_CreatePlayer scene, a button for each gender.
using UnityEngine;

public static partial class Scenes
{
    public static void UI_CreatePlayer()
    {
        CreatePlayerUI ui = Add<CreatePlayerUI>("CreatePlayer");
        ui.maleButton = Button(ui.transform, "Male");
        ui.femaleButton = Button(ui.transform, "Female");
        ui.petId = 1;
    }
}

// Host (engine player stand-in): builds each scene the game loads from the components its code
// needs, as the engine builds a saved scene. One method per scene, named after it, in one file per
// scene; blank placeholders stand for the art.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The engine's scene builder: runs the method named after the scene.
    /// </summary>
    public static void Build(string name)
    {
        MethodInfo scene = typeof(Scenes).GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
        if (scene == null) {
            Debug.LogWarning("The host builds no scene " + name);
            return;
        }
        scene.Invoke(null, null);
    }

    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static SpriteText Label(Transform parent, string name, string text = "")
    {
        SpriteText label = Add<SpriteText>(name, parent);
        label.Text = text;
        return label;
    }

    /// <summary>
    /// A label whose text comes from the string table by key.
    /// </summary>
    public static LocalLabel LocalLabel(Transform parent, string name, string key = "")
    {
        LocalLabel label = Add<LocalLabel>(name, parent);
        label.stringKey = key;
        return label;
    }

    public static UIButton Button(Transform parent, string name)
    {
        return Add<UIButton>(name, parent);
    }

    /// <summary>
    /// Has the button's tap call method by name on script.
    /// </summary>
    public static UIButton Calls(UIButton button, MonoBehaviour script, string method)
    {
        button.scriptWithMethodToInvoke = script;
        button.methodToInvoke = method;
        return button;
    }

    /// <summary>
    /// Where a tween moves a control off the screen.
    /// </summary>
    static readonly Vector3 Offscreen = new Vector3(0, -Screen.height, 0);

    /// <summary>
    /// A tween event by name moving the object to position.
    /// </summary>
    static void Move(GameObject go, string name, Vector3 position)
    {
        iTweenEvent move = go.AddComponent<iTweenEvent>();
        move.tweenName = name;
        move.to = position;
    }

    /// <summary>
    /// A prefab: an asset outside the scene, built once and kept across loads, that the game
    /// instantiates.
    /// </summary>
    public static GameObject Prefab(string name, Action<GameObject> build)
    {
        GameObject go = new GameObject(name);
        EnginePlayer.RegisterResource("Prefabs/" + name, go);
        build(go);
        return go;
    }
}

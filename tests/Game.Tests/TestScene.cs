using UnityEngine;

// The engine and the game keep their state in statics, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The objects a scene holds for the model: the databases filled from the data files and a
/// PlayerManager with its prefabs.
/// </summary>
public static class TestScene
{
    public static PlayerManager Build()
    {
        GameObject root = new GameObject("GameObjects");
        SceneData.Fill(root.AddComponent<SpellDatabase>(), "spells.json");
        SceneData.Fill(root.AddComponent<ItemDatabase>(), "items.json");
        SceneData.Fill(root.AddComponent<GemDatabase>(), "gems.json");
        SceneData.Fill(root.AddComponent<MonsterDatabase>(), "monsters.json");
        SceneData.Fill(root.AddComponent<PlayerTemplate>(), "player_levels.json");
        SceneData.Fill(root.AddComponent<MonsterTemplate>(), "monster_levels.json");
        PlayerManager pm = root.AddComponent<PlayerManager>();
        pm.PlayerObject = Prefab<Player>("PlayerObject");
        pm.MonsterObject = Prefab<MonsterBehaviour>("MonsterObject");
        pm.HumanMonsterObject = Prefab<MonsterBehaviour>("HumanMonsterObject");
        return pm;
    }

    static GameObject Prefab<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<T>();
        EnginePlayer.RegisterResource(name, go);
        return go;
    }
}

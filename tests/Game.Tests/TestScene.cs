using UnityEngine;

// The engine and the game keep their state in statics, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The objects the Initial scene holds for the model: the databases and the PlayerManager with its
/// prefabs, as the host builds them.
/// </summary>
public static class TestScene
{
    public static PlayerManager Build()
    {
        return Scenes.GameObjects(null);
    }
}

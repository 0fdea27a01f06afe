using System;
using System.IO;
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

/// <summary>
/// A test in a save folder of its own, on an engine reset before and after.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string m_SaveDir = Path.Combine(Path.GetTempPath(), "ww-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("WW_SAVE_DIR", m_SaveDir);
        EnginePlayer.Reset();
    }

    public virtual void Dispose()
    {
        EnginePlayer.Reset();
        Environment.SetEnvironmentVariable("WW_SERVER", null);
        if (Directory.Exists(m_SaveDir)) {
            Directory.Delete(m_SaveDir, true);
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and plays the host's part: frames, keys, contacts.</summary>
public abstract class SceneTest
{
    protected SceneTest() => EngineHost.Reset();

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineHost.Step(seconds);
    }

    /// <summary>Down on one frame, up on the next.</summary>
    protected static void Tap(KeyCode key)
    {
        EngineHost.Press(key);
        Frames(1);
        EngineHost.Release(key);
        Frames(1);
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    protected static GameObject Make(string name, string tag = "Untagged") => Level.Make(name, Vector3.zero, tag: tag);
    protected static GameObject Make(string name, Vector3 at, GameObject parent = null) => Level.Make(name, at, parent);
}

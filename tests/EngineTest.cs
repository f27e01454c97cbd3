using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared setup: each test starts in a fresh scene with no key held, and builds its objects as a
/// scene would, driving them with the stand-in's frames and keys.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        SceneManager.LoadScene("Test");
        foreach (KeyCode key in System.Enum.GetValues<KeyCode>())
            Input.SetKey(key, false);
        Engine.Step(2);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.SetActive(active);
        return obj;
    }

    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    protected static void Hold(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Engine.Step(frames);
        Input.SetKey(key, false);
    }

    protected static float Round(float value) => (float)System.Math.Round(value, 3);

    /// <summary>A press of one frame and the frame of its release.</summary>
    protected static void Tap(KeyCode key)
    {
        Hold(key, 1);
        Engine.Step(1);
    }
}

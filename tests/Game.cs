// Runs the example's own scenes through the stand-in's frames, one test at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    /// <summary>
    /// Time scale, volume, the cursor and the quit flag outlive a test, so each test resets them
    /// before loading its scene. The assembly attribute keeps tests from running in parallel for
    /// the same reason.
    /// </summary>
    protected Game(string scene)
    {
        Scenes.Register();
        Engine.quit = false;
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        Engine.Load(scene);
    }

    protected static void Step(string line) => Program.Step(line);
    protected static Transform Part(string name) => GameObject.Find(name)?.transform;
    /// <summary>
    /// FindObjectOfType returns a single match, so this assumes one live object of each type.
    /// </summary>
    protected static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static void Near(float expected, float actual, float tolerance = 0.001f)
    {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
        Near(expected.z, actual.z);
    }

    /// <summary>
    /// q and −q are the same rotation, so the absolute dot product is compared with 1. A dot of −1
    /// passes.
    /// </summary>
    protected static void Same(Quaternion expected, Quaternion actual)
    {
        float dot = expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w;
        Near(1f, System.Math.Abs(dot), 0.0001f);
    }
}

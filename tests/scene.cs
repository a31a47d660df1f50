using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one static whole, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: an empty scene with Random seeded, and the frames the engine runs.
/// </summary>
public class scene : IDisposable
{
    public scene()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Engine.Reset();
    }

    public static void run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Engine.Step(1 / 60f);
        }
    }

    // An inactive object, as a prefab is held.
    public static GameObject prefab(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    public static GameObject[] named(string name)
    {
        return Engine.objects.Where(o => o.name == name).ToArray();
    }

    public static GameObject body(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Rigidbody2D>();
        return go;
    }
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene, time and input are global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene; what the game and the stand-in print is kept in log.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Player.Clear();
        Console.SetOut(log);
    }

    /// <summary>A new object at (x, y), with a collider when asked.</summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, bool collider = false, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, 0);
        if (collider) g.AddComponent<Collider2D>();
        return g;
    }

    /// <summary>Presses and releases the pointer over a world point.</summary>
    protected static void Tap(Vector3 at)
    {
        Player.Press(Camera.main.WorldToScreenPoint(at));
        Player.Frame();
        Player.Release();
        Player.Frame();
    }

    protected static void Tap(GameObject g) => Tap(g.transform.position);

    /// <summary>Presses over the object, moves the pointer to a world point and lets go there.</summary>
    protected static void Drag(GameObject g, Vector3 to)
    {
        Player.Press(Camera.main.WorldToScreenPoint(g.transform.position));
        Player.Frame();
        Player.Press(Camera.main.WorldToScreenPoint(to));
        Player.Run(0.1f);
        Player.Release();
        Player.Frame();
    }

    protected static GameObject Prefab(string name)
    {
        var g = Make(name);
        Player.Prefab(g);
        return g;
    }

    protected static GameObject Hidden(string name)
    {
        var g = Make(name);
        g.SetActive(false);
        return g;
    }

    protected static Sprite NewSprite(string name, int width = 10)
    {
        var s = Sprite.Create(new Texture2D(width, 10), new Rect(0, 0, width, 10), new Vector2(0, 0));
        s.name = name;
        return s;
    }

    protected static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
}

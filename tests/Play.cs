using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene of the stand-in, with Random seeded the same, and reads what
// the game logs.
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static T Make<T>(string name, float x = 0f, float y = 0f) where T : Component
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        return g.AddComponent<T>();
    }

    protected static GameObject Prefab(string name) => Engine.Prefab(new GameObject(name));

    // The player as the level holds it: tag and layer Player, a collider and its health.
    protected static PlayerHealth Player(float x = 0f, float y = 0f)
    {
        PlayerHealth p = Make<PlayerHealth>("Player", x, y);
        p.tag = "Player";
        p.gameObject.layer = LayerMask.NameToLayer("Player");
        p.gameObject.AddComponent<CircleCollider2D>();
        return p;
    }

    protected static int Count(string name) => Engine.Find(name).Length;
}

using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes the way the engine would load them: each test starts from an empty world
/// and a fresh GameManager, creates the objects the scripts look up, adds the scripts and runs frames.</summary>
public abstract class World
{
    int placed;

    protected World()
    {
        Host.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        LoadingScene.SceneNumber = 0;
    }

    protected static GameManager Game => GameManager.Instance;

    /// <summary>A new object away from the others (so no two boxes touch by chance) with these components.</summary>
    protected GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(0f, 10f + 3f * placed++, 0f);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    protected GameObject Make(string name, Vector3 at, params Type[] components)
    {
        var go = Make(name, components);
        go.transform.position = at;
        return go;
    }

    /// <summary>The main camera and the effect and sound objects most scenes look up.</summary>
    protected void Common(params string[] more)
    {
        Make("Main Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
        foreach (var name in new[] { "CompleteParticle", "Spiral_02.1.2 Fairydust2", "Gud", "GudTemp1" }) Make(name, typeof(ParticleSystem));
        foreach (var name in new[] { "particle", "particle2", "click", "click4", "click5", "dragging" }) Make(name, typeof(AudioSource));
        foreach (var name in more) Make(name, typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(Animator), typeof(BoxCollider));
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => Get<SpriteRenderer>(name).enabled;

    protected static bool Playing(string name) =>
        (Get<AudioSource>(name)?.isPlaying ?? false) || (Get<ParticleSystem>(name)?.isPlaying ?? false);

    protected static Vector3 At(string name) => GameObject.Find(name).transform.position;

    protected static void Near(float expected, float actual, float within = 0.01f) =>
        Assert.True(Math.Abs(expected - actual) <= within, $"expected {expected}, got {actual}");

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, got {actual}");

    protected static void Tap(GameObject target)
    {
        Host.Press(target);
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    /// <summary>Presses the object, moves the pointer onto the point, waits a frame there, and lets go.</summary>
    protected static void DragTo(GameObject item, Vector3 point)
    {
        Host.Press(item);
        Host.Frame();
        Host.MoveTo(point);
        Host.Frame();
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    protected static void DragTo(GameObject item, string target) => DragTo(item, At(target));
}

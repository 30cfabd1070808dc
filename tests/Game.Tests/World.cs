using UnityEngine;
using Xunit;

// The stand-in holds one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine afresh, with nothing saved, and builds only the objects
/// that its scripts look up or are given.</summary>
public abstract class World
{
    protected World()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Go(string name, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        return g;
    }

    protected static T Add<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    protected static Collider Col(GameObject g, float radius, bool trigger = false)
    {
        var c = g.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    protected static GameObject At(string name, string tag, float x, float y, float z, float radius, bool trigger = false)
    {
        var g = Go(name, tag);
        g.transform.position = new Vector3(x, y, z);
        Col(g, radius, trigger);
        return g;
    }

    /// <summary>A level's TalkBuble, Buttons, LevelEndPanel and DeadPanel, as the level starts.</summary>
    protected static (GameObject, GameObject, GameObject, GameObject) Panels() =>
        (Go("TalkBuble"), Go("Buttons"), Go("LevelEndPanel", active: false), Go("DeadPanel", active: false));

    /// <summary>With a level won, a later level saved since stays saved on the next frame.</summary>
    protected static void KeepsLaterLevel(int later)
    {
        PlayerPrefs.SetInt("levelReached", later);
        Host.Frame();
        Assert.Equal(later, PlayerPrefs.GetInt("levelReached"));
    }

    protected static void Load(object scene)
    {
        if (scene is int index) Application.LoadLevel(index); else Application.LoadLevel((string)scene);
        Host.Frame();
    }
}

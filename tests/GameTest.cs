using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and the game's static state as a fresh start has it.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        SetStatic(typeof(FrameListener), "paused", false);
        SetStatic(typeof(FrameListener), "supraPaused", false);
        SetStatic(typeof(FrameListener), "autoDest", true);
        playerweapons.autoFire = false;
    }

    static void SetStatic(Type t, string name, object value) =>
        t.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);

    internal static GameObject Make(string name, GameObject parent = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        if (parent) go.transform.parent = parent.transform;
        return go;
    }

    internal static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, int layer = 0, GameObject parent = null)
    {
        var go = Make(name, parent, position);
        go.layer = layer;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>An object with the CharacterController the game's player has, so triggers answer it.</summary>
    internal static GameObject Controller(string name, Vector3 position) => Make(name, null, position).AddComponent<CharacterController>().gameObject;

    protected static Texture2D Tex(string name) => new Texture2D { name = name };
    protected static AudioClip Sound(string name, float length = 1f) => new AudioClip { name = name, length = length };

    /// <summary>The PlayerDamage that players and zombies carry, with its two pain sounds.</summary>
    protected static PlayerDamage Damage(GameObject go)
    {
        var hp = go.AddComponent<PlayerDamage>();
        hp.painSound = new[] { Sound("pain1"), Sound("pain2") };
        return hp;
    }

    protected static Animation Clips(GameObject go, params (string name, float length)[] clips)
    {
        var a = go.AddComponent<Animation>();
        foreach (var (name, length) in clips) a.AddClip(new AnimationClip { name = name, length = length }, name);
        return a;
    }

    /// <summary>GeneralScripts as level1 holds it, with the Player, the objective blip and the savegames object.</summary>
    internal static GameObject GeneralScripts()
    {
        var player = GameObject.Find("Player") ?? Make("Player");
        var gs = Make("GeneralScripts");
        gs.AddComponent<ElectricalState>();
        gs.AddComponent<subtitles>().playerObject = player.transform;
        gs.AddComponent<CompteRebour>().playerObject = player.transform;
        if (!GameObject.Find("objectiveBlip")) Make("objectiveBlip");
        if (!GameObject.Find("savegames")) Make("savegames");
        return gs;
    }

    protected static string[] Texts(string kind = null) =>
        Host.Draws.Where(d => kind == null || d.kind == kind).Select(d => d.text).ToArray();

    protected static string Subtitle() => Host.Draws.LastOrDefault(d => d.kind == "box")?.text;

    /// <summary>Clicks the centre of the button the last frame drew with that text, then runs two frames.</summary>
    protected static void Press(string buttonText, int index = 0)
    {
        var b = Host.Draws.Where(d => d.kind == "button" && d.text == buttonText).ElementAt(index);
        Host.Click(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
        Host.Step();
        Host.Step();
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with the prefs a test gives, and taps as it does.</summary>
static class Game
{
    public static void Launch(params (string key, object value)[] prefs)
    {
        EngineHost.Reset();
        PlayerPrefs.FilePath = null;
        Auth.GoodAuth = false;
        Menu.NoOtnimCrystals = false;
        foreach (var (key, value) in prefs) Set(key, value);
        Scenes.Register();
        EngineHost.Start("Start");
        EngineHost.Run(2f);
    }

    public static void Set(string key, object value)
    {
        if (value is float f) PlayerPrefs.SetFloat(key, f); else PlayerPrefs.SetInt(key, (int)value);
    }

    /// <summary>A launch past the first-time windows, with the level started and the run-up over.</summary>
    public static PlayerController StartLevel(int level, params (string key, object value)[] prefs)
    {
        var all = new List<(string, object)> { ("FirstOpenedWindow", 1), ("ShowTutorial", 1), ("TutorialForInGame", 1) };
        all.AddRange(prefs);
        Launch(all.ToArray());
        Tap("Canvas.PlaySelectedGame", level.ToString());
        Run(6f);
        return Player;
    }

    /// <summary>From wherever the cube is, on to the finish and the results with their triangles.</summary>
    public static void Finish()
    {
        Place(-10, 57, 90);
        RunUntil(() => Shown("Results"), 8f);
        Run(3.5f);
    }

    public static void Tap(string command, string arg = null)
    {
        string error = Program.Tap(command, arg);
        Assert.True(error == null, error);
        NoErrors();
    }

    public static void Run(float seconds) { EngineHost.Run(seconds); NoErrors(); }

    static void NoErrors() { Assert.True(EngineHost.Errors.Count == 0, string.Join("; ", EngineHost.Errors)); }

    /// <summary>Runs until the condition holds, at most that long.</summary>
    public static void RunUntil(Func<bool> condition, float seconds = 30f)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++) EngineHost.Frame(1f / 60f);
        Assert.True(condition(), "not reached in " + seconds + " s");
        NoErrors();
    }

    /// <summary>A live object of the scene, active; null once destroyed or hidden.</summary>
    public static GameObject Obj(string name) { GameObject go = EngineHost.Find(name); return go != null && go.activeInHierarchy ? go : null; }
    public static T Get<T>(string name) where T : class { return EngineHost.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
    public static bool Shown(string name) { return Obj(name) != null; }
    public static bool Anim(string name, string state) { return Get<Animator>(name).GetCurrentAnimatorStateInfo(0).IsName(state); }
    public static int Int(string key) { return PlayerPrefs.GetInt(key); }
    public static PlayerController Player { get { return Get<PlayerController>("Player"); } }
    public static Vector3 PlayerAt { get { return Obj("Player").transform.position; } }

    /// <summary>Puts the cube at a point of the level, heading as the road goes there.</summary>
    public static void Place(float x, float y, float angle = 0f)
    {
        Transform t = Obj("Player").transform;
        t.position = new Vector3(x, y, 0);
        t.eulerAngles = new Vector3(0, 0, angle);
    }
}

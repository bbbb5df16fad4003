using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine world, the game's static state as at start, PlayerPrefs in a
/// temporary folder, a seeded Random, and the example's scene builders registered.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    protected GameTest()
    {
        Directory.CreateDirectory(prefsDir);
        Environment.SetEnvironmentVariable("GAME_PREFS", Path.Combine(prefsDir, "prefs"));
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Restart();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    /// <summary> As at a new start of the program: a fresh world and the game's statics at their initial values; PlayerPrefs stay. </summary>
    protected static void Restart()
    {
        Engine.Reset();
        foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
        Advertisement.TestReady = false;
        RewardBasedVideoAd.Instance.TestLoaded = false;
    }

    static readonly List<(FieldInfo, object)> statics = Snapshot();

    /// <summary> The game's static fields as they stand before any test runs. </summary>
    static List<(FieldInfo, object)> Snapshot()
    {
        var list = new List<(FieldInfo, object)>();
        foreach (Type type in typeof(XM_Data).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters) continue;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly) list.Add((field, field.GetValue(null)));
            }
        }
        return list;
    }

    /// <summary> Loads the scene as the game does and runs its first frames. </summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Wait(0.1f);
    }

    protected static T Private<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    protected static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }

    protected static string Text(string name)
    {
        return Host.Find(name).GetComponent<UILabel>().text;
    }

    public void Dispose()
    {
        Engine.Reset();
    }
}

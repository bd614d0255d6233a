// Starts the game afresh for a test, as the example's host does, and drives it with typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static readonly List<string> Log = new List<string>();

    static Game() => Application.logMessageReceived += (text, _, type) => Log.Add(type + ": " + text);

    /// <summary>A fresh run: no objects, the scripts' statics as at start, an empty data folder.</summary>
    public static string Start(string scene = "Loading", string data = null)
    {
        Engine.Reset();
        foreach (var type in typeof(ButtonManager).Assembly.GetTypes())
        {
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
        data ??= Path.Combine(Path.GetTempPath(), "dressup-test-" + Guid.NewGuid().ToString("N"));
        Host.Start(data);
        if (scene != "Loading") Engine.LoadScene(scene);
        Log.Clear();
        return data;
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Assert.True(Host.Execute(c), c);
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>Menu to play scene as the player goes: a character, then the loading screen.</summary>
    public static void EnterPlay(int character = 1, string mode = null)
    {
        Start();
        Do("wait 2.1", $"click Glavni Character{character}Click");
        if (mode != null) Do($"click Glavni {mode}");
        Do("wait 3.3");
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
    }

    public static void NoExceptions() => Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
}

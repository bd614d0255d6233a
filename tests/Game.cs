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
    public static StringWriter Output = new StringWriter();

    static Game() => Application.logMessageReceived += (text, _, type) => Log.Add(type + ": " + text);

    /// <summary>The scripts' static fields as they stand before any test runs.</summary>
    static readonly (FieldInfo field, object value)[] initial = typeof(ButtonManager).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Fresh(f.GetValue(null)))).ToArray();

    static object Fresh(object value) => value switch
    {
        Array a => a.Clone(),
        System.Collections.IDictionary d => Activator.CreateInstance(d.GetType(), d),
        _ => value,
    };

    /// <summary>A fresh run: no objects, the scripts' statics as at start, an empty data folder.</summary>
    public static string Start(string scene = "Loading", string data = null, string server = null)
    {
        Engine.Reset();
        foreach (var (field, value) in initial) field.SetValue(null, Fresh(value));
        data ??= Path.Combine(Path.GetTempPath(), "dressup-test-" + Guid.NewGuid().ToString("N"));
        Host.Start(data, server);
        if (scene != "Loading") Engine.LoadScene(scene);
        Log.Clear();
        Console.SetOut(Output = new StringWriter());
        return data;
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands)
            Assert.True(Host.Execute(c), c + "\n" + string.Join("\n", Output.ToString().Split('\n').TakeLast(12)));
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>Menu to play scene as the player goes: a character and a mode, then the loading
    /// screen; settled, the categories have scrolled in.</summary>
    public static void EnterPlay(int character = 1, string mode = null, bool settled = true, string data = null)
    {
        Start(data: data);
        Do("wait 2.1", $"click Glavni Character{character}Click");
        if (mode != null) Do($"click Glavni {mode}");
        Do("wait 3.1");
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
        if (settled) Do("wait 1.3");
    }

    /// <summary>Holds fingers at these world points (none lifts them).</summary>
    public static void Touch(params Vector3[] world) =>
        Do("touch" + string.Concat(world.Select(w => Camera.main.WorldToScreenPoint(w)).Select(p => FormattableString.Invariant($" {p.x} {p.y}"))));

    public static void NoExceptions() => Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
}

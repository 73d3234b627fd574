using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from a fresh engine, fresh PlayerPrefs and the game's static
/// values as at launch, with the host's scenes registered, and plays through the host's commands.
/// </summary>
public abstract class Play
{
    // The game's static values as at launch, read before any test plays.
    static readonly Dictionary<FieldInfo, object> statics = typeof(Constant).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
        .Concat(new[] { typeof(Lean.Localization.LeanLocalization), typeof(BikeControl) })
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Purchasing.UnityPurchasing.ResetStore();
        Application.platform = RuntimePlatform.Android;
        UnityEngine.Random.InitState(1);
        foreach (var f in statics)
            f.Key.SetValue(null, f.Value);
        Scenes.Register();
    }

    /// <summary>Runs host commands, one a line, and gives what they printed.</summary>
    protected static string Do(params string[] commands)
    {
        return Raise(() => { foreach (var c in commands) Commands.Run(c); });
    }

    /// <summary>Raises a game event, or runs commands, and gives what it printed.</summary>
    protected static string Raise(Action gameEvent)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { gameEvent(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Loads a scene and plays its first frame, so every script has started.</summary>
    protected static string Load(string scene) { return Do("load " + scene, "run 0.02"); }

    protected static GameObject Obj(string name) { return Commands.Find(name); }

    protected static bool On(string name) { return Obj(name).activeInHierarchy; }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }
}

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine with the example's scenes and assets, and the game's static
/// state put back as it was when the program started.
/// </summary>
public abstract class World
{
    static readonly FieldInfo[] statics = typeof(AniHandle).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    static readonly object[] initial = statics.Select(f => f.GetValue(null)).ToArray();

    protected World()
    {
        Engine.Reset();
        for (int i = 0; i < statics.Length; i++)
        {
            if (initial[i] is IList list) list.Clear();
            else statics[i].SetValue(null, initial[i]);
        }
        UnityEngine.Random.seed = 7;
        Scenes.Register();
    }

    protected static void Wait(float seconds) { Engine.Seconds(seconds); }
    protected static void Tap(float x, float y) { Host.Tap(x, y); }
    protected static void Drag(float x1, float y1, float x2, float y2) { Host.Drag(x1, y1, x2, y2); }
    protected static bool Saw(string line) { return Engine.Lines.Contains(line); }
    protected static int Count(string line) { return Engine.Lines.Count(l => l == line); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>Clears the printed lines, so a check sees only what follows.</summary>
    protected static void Forget() { Engine.Lines.Clear(); }

    /// <summary>Loads a level and plays its first frame.</summary>
    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Engine.Frames(2);
    }

    /// <summary>Plays the drag game of a habitat, as the level select does, until the animals have landed.</summary>
    protected static void Habitat(AniInterfaceControl.GameScene scene)
    {
        AniInterfaceControl.OnLevelSelect(scene);
        Engine.Frames(1);
        Wait(2);
    }

    protected static void NoExceptions() { Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("[exception]") || l.StartsWith("[error]")); }
}

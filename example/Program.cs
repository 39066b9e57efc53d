// The host's part: starts the game at the Home scene and plays it from typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
    const int Settle = 5;

    public static void Main()
    {
        Engine.Echo = true;
        Scenes.Register();
        Start();
        Run(Console.In);
    }

    /// <summary>Loads Home and plays its first frame.</summary>
    public static void Start()
    {
        Application.LoadLevel("Home");
        Engine.Frames(2);
    }

    /// <summary>Reads commands until the input ends or the game quits.</summary>
    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Engine.Print("> " + line);
            float[] n;
            int needs = w[0] == "look" ? 0 : w[0] == "tap" ? 2 : w[0] == "drag" ? 4 : w[0] == "wait" ? 1 : -1;
            if (needs != w.Length - 1 || !TryNumbers(w, out n))
            {
                Engine.Print("commands: look, tap X Y, drag X1 Y1 X2 Y2, wait S");
                continue;
            }
            switch (w[0])
            {
                case "look": Look(); break;
                case "tap": Tap(n[0], n[1]); break;
                case "drag": Drag(n[0], n[1], n[2], n[3]); break;
                default: Engine.Seconds(n[0]); break;
            }
        }
        if (Engine.QuitRequested) Engine.Print("[quit]");
    }

    static bool TryNumbers(string[] words, out float[] numbers)
    {
        numbers = new float[words.Length - 1];
        for (int i = 1; i < words.Length; i++)
        {
            if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1])) return false;
        }
        return true;
    }

    /// <summary>The scene's name, the camera's place and each active object with a collider, with its world x, y ("(off)" when the collider is disabled).</summary>
    public static void Look()
    {
        Vector3 eye = Camera.main.transform.position;
        Engine.Print(string.Format(CultureInfo.InvariantCulture, "[look] {0}, camera at {1:0.00} {2:0.00}", Application.loadedLevelName, eye.x, eye.y));
        foreach (Collider2D c in UnityEngine.Object.FindObjectsOfType<Collider2D>()) Show(c.transform, c.enabled);
        foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>()) Show(c.transform, c.enabled);
    }

    static void Show(Transform t, bool enabled)
    {
        Engine.Print(string.Format(CultureInfo.InvariantCulture, "  {0} {1:0.00} {2:0.00}{3}", t.name, t.position.x, t.position.y, enabled ? "" : " (off)"));
    }

    static Vector3 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

    /// <summary>Press and release at a world point.</summary>
    public static void Tap(float x, float y)
    {
        Vector3 p = Screen(x, y);
        Engine.SetMouse(p, true);
        Engine.Frames(1);
        Engine.SetMouse(p, false);
        Engine.Frames(Settle);
    }

    /// <summary>Press at one world point, move to the other in steps, release there.</summary>
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Vector3 from = Screen(x1, y1), to = Screen(x2, y2);
        Engine.SetMouse(from, true);
        Engine.Frames(1);
        for (int i = 1; i <= 10; i++)
        {
            Engine.SetMouse(Vector3.Lerp(from, to, i / 10f), true);
            Engine.Frames(1);
        }
        Engine.SetMouse(to, false);
        Engine.Frames(Settle);
    }
}

// The host's side of the stand-in engine: the screen, the camera's platform and the typed
// commands, each turned into frames of 1/30 s with the pointer and keys set.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    public const float Frame = 1f / 30f;

    /// Starts afresh at the named scene: Android, English, 1024x768.
    public static void Start(string scene)
    {
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        Application.systemLanguage = SystemLanguage.English;
        Screen.width = 1024;
        Screen.height = 768;
        Engine.sceneBuilder = Scenes.Build;
        Engine.LoadLevel(scene);
    }

    /// Runs one typed command; gives the lines it prints.
    public static List<string> Run(string command)
    {
        string[] w = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        List<string> shown = new List<string>();
        if (w.Length == 0) return shown;
        Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "wait": Wait(f(1)); break;
            case "tap": Tap(f(1), f(2)); break;
            case "drag": Drag(f(1), f(2), f(3), f(4)); break;
            case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Step(Frame); break;
            case "look": shown = Look(); break;
            default: shown.Add("unknown command: " + command); break;
        }
        return shown;
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Engine.quit; i--) Engine.Step(Frame);
    }

    public static void Tap(float x, float y)
    {
        Press(x, y, true);
        Press(x, y, false);
    }

    public static void Drag(float x1, float y1, float x2, float y2)
    {
        // A finger moves at most 10 units a frame, in 10 steps at the least.
        int n = Math.Max(10, (int)Math.Ceiling(Vector3.Distance(new Vector3(x1, y1), new Vector3(x2, y2)) / 10));
        Press(x1, y1, true);
        for (int i = 1; i <= n; i++) Press(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n, true);
        Press(x2, y2, false);
    }

    static void Press(float x, float y, bool held)
    {
        Camera c = Camera.main;
        Engine.Pointer(c == null ? Vector3.zero : c.WorldToScreenPoint(new Vector3(x, y, 0)), held);
        Engine.Step(Frame);
    }

    /// Each shown sprite: its object's name, x, y and the sprite's name.
    public static List<string> Look()
    {
        List<string> shown = new List<string>();
        foreach (exSprite s in UnityEngine.Object.FindObjectsOfType<exSprite>())
        {
            Vector3 p = s.transform.position;
            if (s.enabled) shown.Add(s.name + " " + Math.Round(p.x) + " " + Math.Round(p.y) + " " + s.spriteName);
        }
        return shown;
    }
}

// The start: plays the engine's part for the start menu. It builds the "startmenu" level as the
// engine's scene would (blank placeholder art), loads it, then runs the commands typed on
// standard input. Saved prefs are kept in a file between runs (the first argument, or
// game.prefs.json).
using System;
using System.Globalization;
using UnityEngine;

Host.Output = Console.WriteLine;
Host.UsePrefsFile(args.Length > 0 ? args[0] : "game.prefs.json");
Host.RegisterLevel("startmenu", StartMenuLevel.Build);
Application.LoadLevel("startmenu");
Host.Step();
Console.WriteLine("commands: run SECONDS | click X Y | press KEY | release KEY | tap KEY | screen | quit");

string line;
while ((line = Console.ReadLine()) != null)
{
    var w = line.Trim().Split(' ', 2);
    var arg = w.Length > 1 ? w[1].Trim() : "";
    float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    switch (w[0])
    {
        case "run": Host.Run(F(arg)); break;
        case "click":
            var xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Host.Click(F(xy[0]), F(xy[1]));
            Host.Step();
            break;
        case "press": Host.Press(arg); Host.Step(); break;
        case "release": Host.Release(arg); Host.Step(); break;
        case "tap": Host.Tap(arg); break;
        case "screen": foreach (var d in Host.Draws) Console.WriteLine("  " + d); break;
        case "quit": return;
        case "": break;
        default: Console.WriteLine("unknown command: " + w[0]); break;
    }
}

/// <summary>The "startmenu" level as the engine's scene holds it, with blank placeholder art.</summary>
public static class StartMenuLevel
{
    public static void Build()
    {
        new GameObject("savegames").AddComponent<SaveGames>();
        var menu = new GameObject("StartMenu").AddComponent<StartMenu>();
        Texture2D Blank(string name) => new Texture2D { name = name };
        GUISkin Skin(string name) => new GUISkin { name = name };
        menu.gSkin = Skin("gSkin");
        menu.gSkin2 = Skin("gSkin2");
        menu.gSkin3 = Skin("gSkin3");
        menu.LogoText = Blank("LogoText");
        menu.LogoText2 = Blank("LogoText2");
        menu.backdrop = Blank("backdrop");
        menu.backdropLoad = Blank("backdropLoad");
        menu.backdropHelp = Blank("backdropHelp");
        menu.backdropCredits = Blank("backdropCredits");
        menu.mailTexture = Blank("mailTexture");
        menu.textSound = new AudioClip { name = "textSound", length = 1 };
    }
}

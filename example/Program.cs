// The start: sets the data folder, fills the engine's scene-start hook and placeholder hook (the prefabs'
// scripts), loads the first scene and runs the frame loop until Application.Quit or the frame limit,
// logging what the scripts log.
// Usage: dotnet run --project example -- [frames] [data folder]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 1500;
        string data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "CCKindergarten");
        Host.Reset(data);
        Host.SceneStart = Scenes.Start;
        Prefabs.Install();
        Console.WriteLine("data folder: " + data + ", server: " + (Environment.GetEnvironmentVariable("APP_SERVER") ?? "(as the code names it)"));
        Host.LoadFirstScene(Scenes.First);
        Host.Run(frames);
        Console.WriteLine("stopped after " + Host.Frame + " frames in scene \"" + Application.loadedLevelName + "\"" + (Host.QuitRequested ? " (quit)" : " (frame limit)"));
        return 0;
    }
}

using System;
using UnityEngine;

/// <summary>
/// The start: builds the boot scene, runs the engine stand-in's frame loop until the game quits or
/// the time limit (first argument, in seconds of game time; 60 by default) passes, then prints how far
/// the start got.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0]) : 60f;
        BootScene.Build();
        int frames = FrameLoop.Run((int)(seconds / FrameLoop.FrameTime));
        Console.WriteLine("[host] ran " + frames + " frames (" + Time.time + " s of game time), level '" + Application.loadedLevelName + "'");
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
        {
            if (go.transform.parent != null)
                continue;
            Console.Write("[host] object '" + go.name + "':");
            foreach (Component c in go.GetComponents<Component>())
                Console.Write(" " + c.GetType().Name);
            Console.WriteLine();
        }
        return 0;
    }
}

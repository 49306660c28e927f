// Stands in for the Unity player: registers the two scenes, loads the boot scene and steps the
// player loop in simulated frames of 1/60 s, taking the player's clicks as typed lines (see
// Commands.cs) until Application.Quit() or the end of standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>Frames run after each typed line.</summary>
    public const int FramesPerLine = 3;

    public static int Main(string[] args)
    {
        MainSceneBuilder.RegisterScenes();
        SceneManager.LoadScene(0);
        for (int i = 0; i < FramesPerLine && !Application.quitRequested; i++)
            PlayerLoop.Step(Commands.FrameTime);

        var commands = new Commands(Console.Out);
        string line;
        while (!Application.quitRequested && !commands.QuitTyped && (line = Console.ReadLine()) != null)
        {
            commands.Run(line);
            for (int i = 0; i < FramesPerLine && !Application.quitRequested && !commands.QuitTyped; i++)
                PlayerLoop.Step(Commands.FrameTime);
        }
        Console.Out.Flush();
        return 0;
    }
}

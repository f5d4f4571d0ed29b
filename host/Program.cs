// The start: does the host's part and no more. Registers a builder per scene index, loads scene 0 (then
// scene 5 with --lobby), runs the frame loop and reads typed commands (see Commands) from standard
// input, one a line.
using System;
using System.IO;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cardgame");
            bool log = false;
            int scene = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                if (args[i] == "--log") log = true;
                if (args[i] == "--lobby") scene = Scenes.Lobby;
            }
            var session = new Session(data, Console.Out, log ? Console.Error : null, scene);
            Console.Out.WriteLine($"scene {EngineLoop.ActiveSceneIndex}; commands: click, type, move, key, drag, wait, show, quit");
            string line;
            while (!EngineLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                session.Run(line);
            }
            return 0;
        }
    }
}

using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>A fresh data folder and the game started in it, as a new player would.</summary>
    public sealed class Game : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "cardgame-test-" + Guid.NewGuid().ToString("N"));
        public readonly StringWriter Output = new StringWriter();
        public Session Session { get; private set; }

        /// <summary>Points the code's server addresses at the stand-in server (or at a closed port).</summary>
        public static void UseServer(int port) =>
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

        public Game Start(int scene = 0)
        {
            Session = new Session(Data, Output, null, scene);
            return this;
        }
        public Game Do(params string[] commands)
        {
            foreach (var c in commands) Session.Run(c);
            return this;
        }
        /// <summary>Ends this launch; the next Start is a second launch on the same data folder.</summary>
        public void Quit() => UnityEngine.EngineLoop.Reset();
        public string Text(string name) => Session.TextOf(name);

        public void Dispose()
        {
            UnityEngine.EngineLoop.Reset();
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }
}

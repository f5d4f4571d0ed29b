using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>A fresh data folder and the game started in it, as a new player would.</summary>
    public sealed class Game : IDisposable
    {
        /// <summary>The game's static fields as a new process has them: restored between tests, as a new launch would.</summary>
        static readonly List<(FieldInfo field, object value)> launchStatics = typeof(Scane_Mess).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, f.GetValue(null))).ToList();

        public readonly string Data = Path.Combine(Path.GetTempPath(), "cardgame-test-" + Guid.NewGuid().ToString("N"));
        public readonly StringWriter Output = new StringWriter();
        public Session Session { get; private set; }

        /// <summary>Points the code's server addresses at the stand-in server (or at a closed port).</summary>
        public static void UseServer(int port) =>
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

        public Game Start()
        {
            foreach (var (field, value) in launchStatics) field.SetValue(null, value);
            Session = new Session(Data, Output);
            return this;
        }
        /// <summary>A player who has named themselves before: the second launch opens the city.</summary>
        public Game StartNamed(string name = "测试者")
        {
            Start();
            Save.Instance.Save_Data_Name(name);
            Quit();
            return Start();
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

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

        /// <summary>Until a test starts a server, the code's requests go to a closed port on this machine.</summary>
        static Game()
        {
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            UseServer(((System.Net.IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
        }

        /// <summary>Points the code's server addresses at the stand-in server (or at a closed port).</summary>
        public static void UseServer(int port) =>
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

        public Game Start(int scene = 0)
        {
            foreach (var (field, value) in launchStatics) field.SetValue(null, value);
            Session = new Session(Data, Output, null, scene);
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, m) => sceneErrors = UnityEngine.EngineLoop.Errors.Count;
            return this;
        }
        int sceneErrors;
        /// <summary>Errors the game's code raised since the running scene was loaded (Unity logs them and goes on).</summary>
        public IEnumerable<string> Errors => UnityEngine.EngineLoop.Errors.Skip(sceneErrors);

        /// <summary>A player who has named themselves before: the second launch opens the city.</summary>
        public Game StartNamed(string name = "测试者", Action<Save> saved = null)
        {
            Start();
            Save.Instance.Save_Data_Name(name);
            saved?.Invoke(Save.Instance);
            Quit();
            return Start();
        }
        /// <summary>The screen point that a world point shows at, as `drag` takes it.</summary>
        public static string At(UnityEngine.Vector3 world) { var s = UnityEngine.Camera.main.WorldToScreenPoint(world); return FormattableString.Invariant($"{s.x:F0} {s.y:F0}"); }
        public Game Do(params string[] commands)
        {
            foreach (var c in commands) Session.Run(c);
            return this;
        }
        /// <summary>
        /// Walks the hero with the joystick, one axis at a time, until it stands at the target.
        /// The fixed stick ramps up to 1.2 units a second, so a hold of T seconds covers about
        /// T*T/2 units up to 1.2 s and 1.2 units a second after.
        /// </summary>
        public Game WalkTo(UnityEngine.Vector3 target)
        {
            for (int i = 0; i < 12; i++)
            {
                var d = target - Player.Instace.transform.position;
                bool alongX = Math.Abs(d.x) >= 0.15f;
                float dist = alongX ? Math.Abs(d.x) : Math.Abs(d.y);
                if (dist < 0.15f) break;
                double t = dist <= 0.72 ? Math.Sqrt(2 * dist) : 1.2 + (dist - 0.72) / 1.2;
                float sx = alongX ? Math.Sign(d.x) : 0, sy = alongX ? 0 : Math.Sign(d.y);
                Do(FormattableString.Invariant($"move {sx} {sy} {t:F2}"));
            }
            return this;
        }
        public Game WalkTo(string place) => WalkTo(Host.Scenes.PlaceOf(place));

        /// <summary>Ends this launch; the next Start is a second launch on the same data folder.</summary>
        public void Quit() => UnityEngine.EngineLoop.Reset();
        public string Text(string name) => Session.TextOf(name);

        public void Dispose()
        {
            UnityEngine.EngineLoop.Reset();
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }

    /// <summary>Tests against the stand-in server: one on a free port for each test, the code's requests pointed at it.</summary>
    public abstract class WithServer : IDisposable
    {
        protected readonly GameServer.Server server = new GameServer.Server(0);
        protected WithServer() { server.Start(); Game.UseServer(server.Port); }
        public void Dispose() => server.Stop();
    }
}

// Stand-in for the game's own server (ranking, notices, redeem codes, chat): command-line entry.
// Usage: dotnet run --project stubs/GameServer -- --port 8765   (port 0 picks a free port)
// Then run the game with http_proxy=http://127.0.0.1:PORT. Runs until killed.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8765;
            for (int i = 0; i < args.Length; i++)
                if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out int p)) port = p;
                else if (args[i] == "--port") { Console.Error.WriteLine("usage: GameServer [--port N]"); return 2; }
            var server = new Server(port) { Log = Console.WriteLine };
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

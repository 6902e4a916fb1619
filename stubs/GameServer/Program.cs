// Stand-in for the game's servers: command line `dotnet run --project stubs/GameServer -- <http port> <socket port> [www folder] [-q]`.
using System;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool quiet = args.Contains("-q");
            string[] rest = args.Where(a => a != "-q").ToArray();
            int httpPort = 8880, socketPort = 7777;
            if (rest.Length >= 1 && !int.TryParse(rest[0], out httpPort) || rest.Length >= 2 && !int.TryParse(rest[1], out socketPort))
            {
                Console.Error.WriteLine("usage: GameServer <http port> <socket port> [www folder] [-q]   (0 = any free port)");
                return 2;
            }
            StandInServer server = new StandInServer(rest.Length >= 3 ? rest[2] : null);
            if (!quiet) server.Log = line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
            server.Start(httpPort, socketPort);
            Console.WriteLine("http " + StandInServer.Host + ":" + server.HttpPort + " socket " + StandInServer.Host + ":" + server.SocketPort);
            Console.WriteLine("files from " + server.WwwRoot);
            ManualResetEventSlim stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}

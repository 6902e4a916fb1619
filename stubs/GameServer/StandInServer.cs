// Stand-in for the game's servers: the public entry point (HTTP update/account/files + TCP game socket on 127.0.0.1), startable in-process.
using System;
using System.IO;

namespace GameServer
{
    /// <summary>
    /// Usage from tests: <c>var s = new StandInServer(); s.Start(0, 0);</c> (0 picks a free port),
    /// then point the client at <see cref="HttpPort"/> / <see cref="SocketPort"/>
    /// (MUrl.SetLocalHost("127.0.0.1", s.HttpPort, s.SocketPort)) and call <see cref="Stop"/> at the end.
    /// <see cref="State"/> is the live world (lock State.Sync before touching it).
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const string Host = "127.0.0.1";

        private HttpFront http;
        private SocketFront socket;

        public ServerState State { get; } = new ServerState();
        public string WwwRoot { get; }
        public int HttpPort { get { return http != null ? http.Port : 0; } }
        public int SocketPort { get { return socket != null ? socket.Port : 0; } }
        public bool IsRunning { get; private set; }

        /// <summary>Log lines (requests, replies, errors); null keeps quiet.</summary>
        public Action<string> Log { get; set; }

        /// <param name="wwwRoot">Folder served by GET; default: the www folder next to the program.</param>
        public StandInServer(string wwwRoot = null)
        {
            WwwRoot = Path.GetFullPath(wwwRoot ?? Path.Combine(AppContext.BaseDirectory, "www"));
        }

        public void Start(int httpPort, int socketPort)
        {
            if (IsRunning) throw new InvalidOperationException("already started");
            Action<string> log = line => { Action<string> l = Log; if (l != null) l(line); };
            State.WwwRoot = WwwRoot;
            GameCommands commands = new GameCommands(State, log);
            socket = new SocketFront(commands, log);
            socket.Start(socketPort);
            HttpVerbs verbs = new HttpVerbs(State, () => HttpPort, () => SocketPort, WwwRoot, log);
            http = new HttpFront(verbs.Handle, log);
            try { http.Start(httpPort); }
            catch (Exception) { socket.Stop(); throw; }
            IsRunning = true;
        }

        public void Stop()
        {
            if (!IsRunning) return;
            IsRunning = false;
            http.Stop();
            socket.Stop();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}

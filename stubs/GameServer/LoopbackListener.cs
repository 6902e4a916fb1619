// Stand-in for the game's servers: a listener on 127.0.0.1 that serves each connection on its own thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>Accepts connections on 127.0.0.1 and runs Serve for each on its own thread.</summary>
    public abstract class LoopbackListener
    {
        private TcpListener listener;
        protected volatile bool running;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly string threadName;

        public int Port { get; private set; }

        protected LoopbackListener(string threadName)
        {
            this.threadName = threadName;
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            running = false;
            try { listener?.Stop(); } catch (Exception) { }
            lock (clients)
            {
                foreach (TcpClient c in clients) { try { c.Close(); } catch (Exception) { } }
                clients.Clear();
            }
        }

        private async Task AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { if (!running) return; continue; }
                lock (clients) clients.Add(client);
                Thread t = new Thread(() => Serve(client)) { IsBackground = true, Name = threadName };
                t.Start();
            }
        }

        protected void Forget(TcpClient client)
        {
            lock (clients) clients.Remove(client);
        }

        protected abstract void Serve(TcpClient client);
    }
}

// Stand-in for the game's servers: the TCP game socket ([int32 LE length][protobuf ProtoRequest] in, [int32 LE length][ProtoRespon] out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    /// <summary>One client connection: the role it logged in as and what it has already been sent.</summary>
    public sealed class Session
    {
        private readonly NetworkStream stream;
        private readonly object writeLock = new object();

        public readonly int Id;
        public PlayerState Player;
        public string SignKey;
        public DateTime LastSeen = DateTime.UtcNow;
        /// <summary>Chat message ids this connection already has (listed to it, or sent by it).</summary>
        public readonly HashSet<long> ChatDelivered = new HashSet<long>();

        public Session(int id, NetworkStream stream)
        {
            Id = id;
            this.stream = stream;
        }

        /// <summary>One reply frame: 4-byte little-endian body length, then the ProtoRespon body.</summary>
        public static byte[] Frame(ProtoRespon respon)
        {
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, respon);
                body = ms.ToArray();
            }
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)body.Length;
            frame[1] = (byte)(body.Length >> 8);
            frame[2] = (byte)(body.Length >> 16);
            frame[3] = (byte)(body.Length >> 24);
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            return frame;
        }

        public void Write(byte[] frame)
        {
            lock (writeLock)
            {
                stream.Write(frame, 0, frame.Length);
                stream.Flush();
            }
        }
    }

    /// <summary>Accepts game-socket connections on 127.0.0.1 and runs one reader thread per connection.</summary>
    public sealed class SocketFront : LoopbackListener
    {
        public const int MaxFrame = 16 * 1024 * 1024;
        private readonly GameCommands commands;
        private readonly Action<string> log;
        private int nextSession;


        public SocketFront(GameCommands commands, Action<string> log) : base("game-socket")
        {
            this.commands = commands;
            this.log = log;
        }

        protected override void Serve(TcpClient client)
        {
            client.NoDelay = true;
            NetworkStream stream = client.GetStream();
            Session session = new Session(Interlocked.Increment(ref nextSession), stream);
            log("socket #" + session.Id + " connected");
            try
            {
                byte[] head = new byte[4];
                while (running)
                {
                    if (!ReadFully(stream, head, 4)) break;
                    int len = head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24;
                    if (len < 0 || len > MaxFrame) { log("socket #" + session.Id + " bad frame length " + len); break; }
                    byte[] body = new byte[len];
                    if (!ReadFully(stream, body, len)) break;
                    ProtoRequest request;
                    try
                    {
                        using (MemoryStream ms = new MemoryStream(body)) request = Serializer.Deserialize<ProtoRequest>(ms);
                    }
                    catch (Exception e)
                    {
                        log("socket #" + session.Id + " undecodable request: " + e.Message);
                        break;
                    }
                    session.Write(commands.Reply(session, request));
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            finally
            {
                commands.Disconnected(session);
                Forget(client);
                try { client.Close(); } catch (Exception) { }
                log("socket #" + session.Id + " closed");
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            int off = 0;
            while (off < count)
            {
                int n = stream.Read(buffer, off, count - off);
                if (n <= 0) return false;
                off += n;
            }
            return true;
        }
    }
}

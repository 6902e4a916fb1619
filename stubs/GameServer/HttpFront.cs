// Stand-in for the game's servers: a small HTTP/1.1 server on 127.0.0.1 (keep-alive, Expect: 100-continue, Content-Length replies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class HttpRequestData
    {
        public string Method;
        public string Path;      // without the query, without the leading '/', not URL-decoded
        public string Query;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public string BodyText
        {
            get { return Encoding.UTF8.GetString(Body); }
        }
    }

    public sealed class HttpResponseData
    {
        public int Status = 200;
        public string Reason = "OK";
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body = new byte[0];

        public static HttpResponseData Json(string json)
        {
            return new HttpResponseData { Body = Encoding.UTF8.GetBytes(json) };
        }

        public static HttpResponseData NotFound(string what)
        {
            return new HttpResponseData { Status = 404, Reason = "Not Found", ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes("not found: " + what) };
        }
    }

    /// <summary>Accepts connections on 127.0.0.1 and hands each parsed request to the handler.</summary>
    public sealed class HttpFront : LoopbackListener
    {
        private const int MaxHead = 64 * 1024;
        private const int MaxBody = 16 * 1024 * 1024;
        private readonly Func<HttpRequestData, HttpResponseData> handler;
        private readonly Action<string> log;

        public HttpFront(Func<HttpRequestData, HttpResponseData> handler, Action<string> log) : base("http-client")
        {
            this.handler = handler;
            this.log = log;
        }

        protected override void Serve(TcpClient client)
        {
            try
            {
                client.ReceiveTimeout = 30000;
                client.NoDelay = true;
                using (NetworkStream stream = client.GetStream())
                {
                    ByteReader reader = new ByteReader(stream);
                    while (running)
                    {
                        HttpRequestData req = ReadRequest(reader, stream);
                        if (req == null) return;
                        HttpResponseData resp;
                        try { resp = handler(req); }
                        catch (Exception e)
                        {
                            log("http error: " + e);
                            resp = new HttpResponseData { Status = 500, Reason = "Internal Server Error", ContentType = "text/plain", Body = Encoding.UTF8.GetBytes(e.Message) };
                        }
                        string connection;
                        req.Headers.TryGetValue("Connection", out connection);
                        // Only an explicit "Connection: close" ends the connection here. An
                        // HTTP/1.0 request without "Connection: keep-alive" is still kept open,
                        // although HTTP/1.0 closes by default.
                        bool close = string.Equals(connection, "close", StringComparison.OrdinalIgnoreCase);
                        WriteResponse(stream, resp, req.Method == "HEAD", close);
                        if (close) return;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                Forget(client);
                try { client.Close(); } catch (Exception) { }
            }
        }

        private static HttpRequestData ReadRequest(ByteReader reader, NetworkStream stream)
        {
            string line = reader.ReadLine(MaxHead);
            while (line != null && line.Length == 0) line = reader.ReadLine(MaxHead);
            if (line == null) return null;
            string[] parts = line.Split(' ');
            if (parts.Length < 2) return null;
            HttpRequestData req = new HttpRequestData { Method = parts[0].ToUpperInvariant() };
            string target = parts[1];
            int schemeAt = target.IndexOf("://", StringComparison.Ordinal);
            if (schemeAt >= 0)
            {
                int slash = target.IndexOf('/', schemeAt + 3);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int q = target.IndexOf('?');
            req.Query = q < 0 ? string.Empty : target.Substring(q + 1);
            req.Path = (q < 0 ? target : target.Substring(0, q)).TrimStart('/');
            int headBytes = 0;
            while (true)
            {
                string h = reader.ReadLine(MaxHead);
                if (h == null) return null;
                if (h.Length == 0) break;
                headBytes += h.Length;
                if (headBytes > MaxHead) return null;
                int colon = h.IndexOf(':');
                if (colon > 0) req.Headers[h.Substring(0, colon).Trim()] = h.Substring(colon + 1).Trim();
            }
            string expect, te, cl;
            if (req.Headers.TryGetValue("Expect", out expect) && expect.IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
            }
            if (req.Headers.TryGetValue("Transfer-Encoding", out te) && te.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                MemoryStream body = new MemoryStream();
                while (true)
                {
                    string sizeLine = reader.ReadLine(1024);
                    if (sizeLine == null) return null;
                    int semi = sizeLine.IndexOf(';');
                    int size = Convert.ToInt32((semi < 0 ? sizeLine : sizeLine.Substring(0, semi)).Trim(), 16);
                    if (size == 0) { while (!string.IsNullOrEmpty(reader.ReadLine(MaxHead))) { } break; }
                    if (body.Length + size > MaxBody) return null;
                    byte[] chunk = reader.ReadBytes(size);
                    if (chunk == null) return null;
                    body.Write(chunk, 0, chunk.Length);
                    reader.ReadLine(16);
                }
                req.Body = body.ToArray();
            }
            else if (req.Headers.TryGetValue("Content-Length", out cl))
            {
                int len;
                // A bad or oversized Content-Length closes the connection without a reply.
                // HTTP/1.1 expects a 400 status for an invalid length.
                if (!int.TryParse(cl, out len) || len < 0 || len > MaxBody) return null;
                req.Body = reader.ReadBytes(len);
                if (req.Body == null) return null;
            }
            return req;
        }

        private static void WriteResponse(Stream stream, HttpResponseData resp, bool headOnly, bool close)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(resp.Status).Append(' ').Append(resp.Reason).Append("\r\n");
            sb.Append("Content-Type: ").Append(resp.ContentType).Append("\r\n");
            sb.Append("Content-Length: ").Append(resp.Body.Length).Append("\r\n");
            sb.Append("Connection: ").Append(close ? "close" : "keep-alive").Append("\r\n\r\n");
            byte[] head = Encoding.ASCII.GetBytes(sb.ToString());
            stream.Write(head, 0, head.Length);
            if (!headOnly && resp.Body.Length > 0) stream.Write(resp.Body, 0, resp.Body.Length);
            stream.Flush();
        }

        /// <summary>Buffered reads of CRLF lines and exact byte counts from a stream.</summary>
        private sealed class ByteReader
        {
            private readonly Stream stream;
            private readonly byte[] buf = new byte[8192];
            private int pos, len;

            public ByteReader(Stream stream) { this.stream = stream; }

            private bool Fill()
            {
                if (pos < len) return true;
                pos = 0;
                len = stream.Read(buf, 0, buf.Length);
                return len > 0;
            }

            public string ReadLine(int max)
            {
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (!Fill()) return sb.Length > 0 ? sb.ToString() : null;
                    byte b = buf[pos++];
                    if (b == '\n') break;
                    if (b != '\r') sb.Append((char)b);
                    if (sb.Length > max) return null;
                }
                return sb.ToString();
            }

            public byte[] ReadBytes(int count)
            {
                byte[] data = new byte[count];
                int off = 0;
                while (off < count)
                {
                    if (!Fill()) return null;
                    int n = Math.Min(count - off, len - pos);
                    Buffer.BlockCopy(buf, pos, data, off, n);
                    pos += n;
                    off += n;
                }
                return data;
            }
        }
    }
}

// Part of the stand-in for the Unity engine: WWW over HttpClient and file://, WWWForm.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        readonly object m_lock = new object();
        volatile bool m_done;
        string m_error;
        byte[] m_bytes = Array.Empty<byte>();
        Dictionary<string, string> m_responseHeaders = new Dictionary<string, string>();
        readonly System.Threading.CancellationTokenSource m_cancel = new System.Threading.CancellationTokenSource();
        public string url { get; }
        public int threadPriority { get; set; }

        public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
            : this(url, postData, headers?.Cast<DictionaryEntry>().ToDictionary(e => e.Key.ToString(), e => e.Value?.ToString())) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url != null && (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || Path.IsPathRooted(url)))
            {
                // Local files complete at once (Unity has them by the next frame), which keeps tests deterministic.
                ReadFile(url);
                return;
            }
            Task.Run(() => Fetch(postData, headers));
        }

        void ReadFile(string u)
        {
            try
            {
                string path = u;
                if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    path = path.Substring(5);
                    if (Path.DirectorySeparatorChar == '/') path = "/" + path.TrimStart('/');
                    else path = path.TrimStart('/');
                }
                var data = File.ReadAllBytes(path);
                Complete(data, null, null);
            }
            catch (Exception e) { Complete(Array.Empty<byte>(), e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + u : e.Message, null); }
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (var h in headers)
                    {
                        if (h.Value == null) continue;
                        if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                        { req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                        else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                using var resp = await s_client.SendAsync(req, m_cancel.Token).ConfigureAwait(false);
                var body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                var hs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase };
                foreach (var h in resp.Headers.Concat(resp.Content.Headers)) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                Complete(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase, hs);
            }
            catch (Exception e) { Complete(Array.Empty<byte>(), e is TaskCanceledException ? "Request timeout" : e.Message, null); }
        }

        void Complete(byte[] data, string error, Dictionary<string, string> headers)
        {
            lock (m_lock) { m_bytes = data ?? Array.Empty<byte>(); m_error = error; if (headers != null) m_responseHeaders = headers; }
            m_done = true;
        }

        public bool isDone => m_done;
        /// <summary>
        /// Progress is only 0 or 1 in this stub, unlike Unity, which reports fractions while the
        /// transfer runs.
        /// </summary>
        public float progress => m_done ? 1f : 0f;
        public float uploadProgress => m_done ? 1f : 0f;
        public int bytesDownloaded { get { lock (m_lock) return m_bytes.Length; } }
        public string error { get { lock (m_lock) return m_error; } }
        public byte[] bytes { get { lock (m_lock) return m_bytes; } }
        public int size => bytes.Length;
        public string text
        {
            get
            {
                var b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get { lock (m_lock) return new Dictionary<string, string>(m_responseHeaders); } }
        /// <summary>
        /// Always null in this stub, unlike Unity, which gives the bundle loaded from the
        /// downloaded data.
        /// </summary>
        public AssetBundle assetBundle => null;
        /// <summary>
        /// A new 2x2 texture that ignores the downloaded bytes, unlike Unity, which decodes the
        /// image data.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2);
        public Texture2D textureNonReadable => texture;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which loads the downloaded image into the given
        /// texture.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex) { }
        public void Dispose() { if (!m_done) m_cancel.Cancel(); }

        /// <summary>
        /// The version and crc are ignored and nothing is cached in this stub, unlike Unity, which
        /// keeps a versioned copy and serves it from the cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);

        const string Keep = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-_.*()~";
        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (var b in e.GetBytes(s))
            {
                if (b == (byte)' ') sb.Append('+');
                else if (b < 128 && Keep.IndexOf((char)b) >= 0) sb.Append((char)b);
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) => UnEscapeURL(s, Encoding.UTF8);
        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            if (s.IndexOf('%') < 0 && s.IndexOf('+') < 0) return s;
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '+') bytes.Add((byte)' ');
                else if (c == '%' && i + 2 < s.Length && IsHex(s[i + 1]) && IsHex(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(e.GetBytes(c.ToString()));
            }
            return e.GetString(bytes.ToArray());
        }
        static bool IsHex(char c) => Uri.IsHexDigit(c);
    }

    public partial class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mime)> m_fields = new List<(string, byte[], string, string)>();
        readonly string m_boundary = "----UnityStandInBoundary" + Guid.NewGuid().ToString("N");
        bool Multipart => m_fields.Any(f => f.fileName != null || f.mime != null);

        public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);
        public void AddField(string fieldName, string value, Encoding e) => m_fields.Add((fieldName, e.GetBytes(value ?? ""), null, null));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, null, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
            => m_fields.Add((fieldName, contents ?? Array.Empty<byte>(), fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            ["Content-Type"] = Multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded"
        };
        public byte[] data
        {
            get
            {
                if (!Multipart)
                    return Encoding.UTF8.GetBytes(string.Join("&", m_fields.Select(f => WWW.EscapeURL(f.name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.data)))));
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_fields)
                {
                    W("--" + m_boundary + "\r\n");
                    if (f.fileName == null) W("Content-Disposition: form-data; name=\"" + f.name + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n");
                    else W("Content-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    W("\r\n");
                }
                W("--" + m_boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}

// Stand-in for the game's servers: reads the client's `msg={json}` bodies (JSON-escaped, not URL-encoded).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GameServer
{
    /// <summary>
    /// The client builds `msg={"k":"v",...}` by concatenation (MHttpInfo.JSonString): quotes and
    /// backslashes are JSON-escaped, nothing is URL-encoded, so a value may hold '+' or '%'. A leading
    /// "msg=" is dropped and the object is read as JSON; a body that is not valid JSON is split on the
    /// `","` / `"}` boundaries that follow each value.
    /// </summary>
    public static class MsgJson
    {
        public static Dictionary<string, string> Parse(string body)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.Ordinal);
            if (body == null) return map;
            string s = body.Trim();
            if (s.StartsWith("msg=", StringComparison.Ordinal)) s = s.Substring(4).Trim();
            int open = s.IndexOf('{');
            int close = s.LastIndexOf('}');
            if (open < 0 || close <= open) return map;
            string inner = s.Substring(open + 1, close - open - 1);
            ParseStrict(s.Substring(open, close - open + 1), map);
            if (map.Count == 0) ScanFlat(inner, map);
            return map;
        }

        private static void ScanFlat(string inner, Dictionary<string, string> map)
        {
            int i = 0;
            int n = inner.Length;
            while (i < n)
            {
                while (i < n && (char.IsWhiteSpace(inner[i]) || inner[i] == ',')) i++;
                if (i >= n || inner[i] != '"') return;
                int keyEnd = inner.IndexOf('"', i + 1);
                if (keyEnd < 0) return;
                string key = inner.Substring(i + 1, keyEnd - i - 1);
                i = keyEnd + 1;
                while (i < n && char.IsWhiteSpace(inner[i])) i++;
                if (i >= n || inner[i] != ':') return;
                i++;
                while (i < n && char.IsWhiteSpace(inner[i])) i++;
                if (i < n && inner[i] == '"')
                {
                    int start = i + 1;
                    int end = -1;
                    for (int k = start; k < n; k++)
                    {
                        if (inner[k] == '"' && EndsValue(inner, k + 1)) { end = k; break; }
                    }
                    if (end < 0) end = n;
                    map[key] = inner.Substring(start, end - start);
                    i = end + 1;
                }
                else
                {
                    int end = i;
                    while (end < n && inner[end] != ',') end++;
                    map[key] = inner.Substring(i, end - i).Trim();
                    i = end;
                }
            }
        }

        // True when position p (just after a closing quote) is the end of the object or a ',' that
        // starts the next `"key":`.
        private static bool EndsValue(string s, int p)
        {
            while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
            if (p >= s.Length) return true;
            if (s[p] != ',') return false;
            p++;
            while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
            if (p >= s.Length || s[p] != '"') return false;
            int keyEnd = s.IndexOf('"', p + 1);
            if (keyEnd < 0) return false;
            p = keyEnd + 1;
            while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
            return p < s.Length && s[p] == ':';
        }

        private static void ParseStrict(string json, Dictionary<string, string> map)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    if (doc.RootElement.ValueKind != JsonValueKind.Object) return;
                    foreach (JsonProperty prop in doc.RootElement.EnumerateObject())
                    {
                        map[prop.Name] = prop.Value.ValueKind == JsonValueKind.String ? prop.Value.GetString() : prop.Value.GetRawText();
                    }
                }
            }
            catch (System.Text.Json.JsonException) { }
        }

        public static string Get(this Dictionary<string, string> map, string key, string fallback = "")
        {
            string v;
            return map.TryGetValue(key, out v) && v != null ? v : fallback;
        }

        public static int GetInt(this Dictionary<string, string> map, string key, int fallback = 0)
        {
            int v;
            return int.TryParse(map.Get(key).Trim(), out v) ? v : fallback;
        }
    }
}

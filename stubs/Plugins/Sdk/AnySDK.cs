// Stand-in for the AnySDK Unity framework (anysdk.AnySDK, AnySDKUser, AnySDKPush, AnySDKUtil): inert, its listeners are never called.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
    public class AnySDK
    {
        private static readonly AnySDK instance = new AnySDK();
        public static AnySDK getInstance() { return instance; }
        public void init(string appKey, string appSecret, string privateKey, string authLoginServer) { }
        public void release() { }
    }

    public class AnySDKUser
    {
        private static readonly AnySDKUser instance = new AnySDKUser();
        public static AnySDKUser getInstance() { return instance; }
        /// <summary>Kept, never called: no sign-in happens here.</summary>
        public void setListener(MonoBehaviour gameObject, string functionName) { }
    }

    public class AnySDKPush
    {
        private static readonly AnySDKPush instance = new AnySDKPush();
        public static AnySDKPush getInstance() { return instance; }
        public void setListener(MonoBehaviour gameObject, string functionName) { }
        public void startPush() { }
        public void closePush() { }
        public void setAlias(string alias) { }
        public void delAlias(string alias) { }
        public void setTags(List<string> tags) { }
        public void delTags(List<string> tags) { }
    }

    public class AnySDKUtil
    {
        /// <summary>Reads a listener message: a JSON object ({"code":0,"msg":"..."}) or "k=v&amp;k2=v2".
        /// Values that are not strings are given as their JSON text; an empty message gives an empty dictionary.</summary>
        public static Dictionary<string, string> stringToDictionary(string message)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(message)) return result;
            string text = message.Trim();
            if (text.StartsWith("{"))
            {
                if (MiniJSON.Json.Deserialize(text) is IDictionary obj)
                {
                    foreach (DictionaryEntry e in obj)
                        result[(string)e.Key] = e.Value as string ?? MiniJSON.JsonText.Write(e.Value);
                    return result;
                }
            }
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                if (eq < 0) result[pair] = "";
                else result[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            return result;
        }
    }
}

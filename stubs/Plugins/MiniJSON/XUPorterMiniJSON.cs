// Stand-in for XUPorter's MiniJSON class (XUPorterJSON.MiniJSON): JSON to and from Hashtable/ArrayList.
using System.Collections;

namespace XUPorterJSON
{
    public class MiniJSON
    {
        /// <summary>Objects become Hashtable, arrays ArrayList, numbers double; null when the text is not valid JSON.</summary>
        public static object jsonDecode(string json)
        {
            return global::MiniJSON.JsonText.Parse(json, () => new Hashtable(), () => new ArrayList(), true);
        }

        /// <summary>Any dictionary, list, string, number, bool or null; other objects are written as their ToString().</summary>
        public static string jsonEncode(object json)
        {
            return global::MiniJSON.JsonText.Write(json);
        }
    }
}

/*
 * Extension methods that send Hashtable and string-dictionary encoding, and JSON string decoding,
 * through MiniJSON.
 */
using System.Collections;
using System.Collections.Generic;
namespace XUPorterJSON {
    public static class MiniJsonExtensions
    {
        public static string toJson(this Hashtable obj)
        {
            return MiniJSON.jsonEncode(obj);
        }

        public static string toJson(this Dictionary<string,string> obj)
        {
            return MiniJSON.jsonEncode(obj);
        }
        
        public static ArrayList arrayListFromJson(this string json)
        {
            // The as cast returns null rather than throwing when the decoded root is not an
            // ArrayList, and the Hashtable version below works the same way.
            return MiniJSON.jsonDecode(json) as ArrayList;
        }
 
        public static Hashtable hashtableFromJson(this string json)
        {
            return MiniJSON.jsonDecode(json) as Hashtable;
        }
    }
}

/*
 * Wraps a response stream that is read either as binary fields or as one JSON text. The JSON path
 * starts once StrStreamReader is assigned: the text is parsed into a key dictionary. In binary
 * mode IsSucceed consumes and caches one leading status byte before later Read* calls. In JSON
 * mode it checks "retCode" and GetRetMsg reads "retMsg". Absent keys read as "0".
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using MiniJSON;

public class MBinaryReader : BinaryReader
{
    private StreamReader myStreamReader;
    private int iLength;

    public MBinaryReader(Stream input)
        : base(input)
    {

    }

    public MBinaryReader(Stream input, Encoding encod)
        : base(input, encod)
    {
    }

    /**流数据读取*/
    public StreamReader StrStreamReader
    {
        // Reads all text into sMsg, closes this reader, and only then parses: Close nulls
        // jsonObjects, so parsing first would lose the dictionary.
        set
        {
            myStreamReader = value;
            sMsg = myStreamReader.ReadToEnd();
            this.Close();
            JSonParser();
        }
        get { return myStreamReader; }
    }

    /**数据长度*/
    public int DataLen
    {
        get { return iLength; }
        set { iLength = value; }
    }

    public bool IsJSon = false;
    public string sMsg;

    public string GetMsg()
    {
        // On first call the text comes from MHttp.ReadBaseUTF using DataLen; text already set by
        // StrStreamReader is returned unchanged.
        if(sMsg == null)
           sMsg = MHttp.ReadBaseUTF(this, DataLen);
        return sMsg;
    }

    public string GetRetMsg()
    {
        return GetJsonStr("retMsg");
    }

    public int ReadInt()
    {
        // Reinterprets the unsigned value as signed, so in an unchecked context 0xFFFFFFFF comes
        // back as -1; ReadLong and ReadShort do the same at their widths.
        return (int)this.ReadUInt32();
    }

    public long ReadLong()
    {
        return (long)this.ReadUInt64();
    }

    public short ReadShort()
    {
        return (short)this.ReadUInt16();
    }

    public string ReadMUTF()
    {
        return MHttp.ReadUTF(this);
    }

    //返回接口请求结果
    private sbyte resultFlag = -1;

    public bool IsErrorKey
    {
        get
        {
            // Meaningful only after IsSucceed has read the status byte; before that resultFlag is
            // still -1.
            return resultFlag == 3;
        }
    }

    public bool IsSucceed()
    {
        if (IsJSon)
        {
            // A missing retCode yields "0" from GetJSonObj, so such a response counts as success.
            return GetJsonInt("retCode") == 0;
        }
        // The byte comes from the current stream position, so this call belongs before other
        // binary reads.
        if (resultFlag == -1)
            resultFlag = (sbyte)this.ReadByte();
        return resultFlag == 1;
    }

    Dictionary<string, object> jsonObjects;
    /**JSon解析*/
    public void JSonParser()
    {
        // If the text is not a JSON object, the cast yields null and the lookups below cannot be
        // used.
        jsonObjects = Json.Deserialize(sMsg) as Dictionary<string, object>;
    }


    public int GetJsonInt(string sKey)
    {
        // Parses the value's text: 42 gives 42, a missing key gives 0, and text such as "4.5"
        // throws FormatException.
        return int.Parse(GetJSonObj(sKey).ToString());
    }

    public string GetJsonStr(string sKey)
    {
        return GetJSonObj(sKey).ToString();
    }

    public bool IsJSonKey(string sKey)
    {
        return jsonObjects.ContainsKey(sKey);
    }

    public object GetJSonObj(string sKey)
    {
        if (jsonObjects.ContainsKey(sKey))
        {
          return jsonObjects[sKey];
        }
        return "0";
    }

    public List<object> GetJSonList(string sKey)
    {
        if (jsonObjects.ContainsKey(sKey))
        {
            return jsonObjects[sKey] as List<object>;
        }
        return null;
    }

    public static int GetIntValueFRDic(string sKey, Dictionary<string, object> dic)
    {
        if (!dic.ContainsKey(sKey))
            return -1;
        return int.Parse(dic[sKey].ToString());
    }

    public static string GetStrValueFRDic(string sKey, Dictionary<string, object> dic)
    {
        if (!dic.ContainsKey(sKey))
            return string.Empty;
        return dic[sKey].ToString();
    }

    public override void Close()
    {
        base.Close();
        jsonObjects = null;
    }
}

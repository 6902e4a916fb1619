/*
 * Wraps outgoing and incoming game packets. MPacketRequest carries either a protobuf ProtoRequest
 * or raw bytes from Lua, and SendData turns either into a length-prefixed frame. Its serial number
 * comes from the proto object when there is one, otherwise from SerialIDLua. MPacketRespon
 * deserializes a ProtoRespon from received bytes and keeps the raw bytes. It also exposes a
 * LuaProRespon view built from both.
 */
using System;
using System.IO;
using System.Net.Sockets;
using ProtoGameRequest;
using ProtoGameRespon;

using ProtoBuf;
using MSocket.Type;
using UnityEngine;

/// <summary>
/// 传输体对象
/// </summary>
public class MPacketRequest
{
    private ProtoRequest objBuf;

    /// <summary>
    /// 数据包的协议对象
    /// </summary>
    public ProtoRequest ProtoBuf
    {
        get { return objBuf; }
        set { objBuf = value; }
    }
    /// <summary>
    /// 数据报流水号
    /// </summary>
    public int SerialIDLua;

    public int SerialID
    {
        get
        {
            // Without a proto object the request came from Lua, so the serial stored by
            // CreatLuaRequestInfo is returned.
            if (objBuf == null)
            {
                return SerialIDLua;
            }
            else
            {
                return this.ProtoBuf.SerialID;
            }
        }
    }
    /// <summary>
    /// Lua传过来的数据
    /// </summary>
    public byte[] LuaData;
    /// <summary>
    /// 获取到该请求对应的要发送的字节数组
    /// </summary>
    public byte[] SendData
    {
        get
        {
            byte[] data = null;
            int dataLen = 0;
            // Lua payloads are sent as they arrive; only C# requests are protobuf-serialized here.
            if (LuaData == null)
            {
                //C#中的报文为协议的Buffer
                MemoryStream memStream = new MemoryStream();
                global::ProtoBuf.Serializer.Serialize<ProtoRequest>(memStream, this.ProtoBuf);
                // The stream must be rewound after serializing, or Read starts at the end and
                // copies nothing.
                memStream.Position = 0;
                dataLen = (int)memStream.Length;
                data = new byte[dataLen];
                memStream.Read(data, 0, dataLen);
                memStream.Close();
            }
            else
            {//Lua中的报文不经过Buffer转化
                data = LuaData;
                dataLen = LuaData.Length;
            }

            MemoryStream mStream = new MemoryStream();
            BinaryWriter bWriter = new BinaryWriter(mStream);
            // BinaryWriter writes the int as four little-endian bytes ahead of the payload; a
            // 10-byte payload becomes a 14-byte frame starting 0A 00 00 00.
            bWriter.Write(dataLen);
            bWriter.Write(data, 0, dataLen);
            bWriter.Flush();
            // The length is re-read from the stream, so it now includes the four prefix bytes.
            dataLen = (int)mStream.Length;
            data = null;
            data = new byte[dataLen];
            mStream.Position = 0;
            mStream.Read(data, 0, dataLen);
            mStream.Close();
            bWriter.Close();

            return data;
        }
    }

    public static byte[] GetProtoData(System.Object objProto)
    {
        byte[] data = null;

        //C#中的报文为协议的Buffer
        MemoryStream memStream = new MemoryStream();

        BinaryWriter bWriter = new BinaryWriter(memStream);
        global::ProtoBuf.Serializer.Serialize<System.Object>(memStream, objProto);
        // The stream is rewound so the serialized bytes can be read back into the array.
        memStream.Position = 0;
        int dataLen = (int)memStream.Length;
        data = new byte[dataLen];
        memStream.Read(data, 0, dataLen);
        memStream.Close();
        bWriter.Close();

        return data;
    }

    public static MPacketRequest CreatRecieveInfo(byte[] data, int dataLen)
    {
        MemoryStream mStream = new MemoryStream(data);
        MBinaryReader bReader = new MBinaryReader(mStream);
        byte[] cost = new byte[2];
        bReader.Read(cost, 0, 2);
        short miLen = TypeConvert.getShort(cost, true);
        byte[] cost2 = new byte[dataLen - 2];
        bReader.Read(cost2, 0, cost2.Length);
        bReader.Close();
        mStream.Close();
        return null;
    }

    public static MPacketRequest CreatRequestInfo(ProtoRequest objRequest)
    {
        MPacketRequest PRequest = new MPacketRequest();
        PRequest.ProtoBuf = objRequest;
        // This assigns the serial number that SerialID later reads from the proto object.
        objRequest.CreatSerial();
        return PRequest;
    }

    public static MPacketRequest CreatLuaRequestInfo(byte[] luaData)
    {
        MPacketRequest PRequest = new MPacketRequest();
        PRequest.LuaData = luaData;
        // Lua requests have no proto object, so the serial is stored on the packet itself.
        PRequest.SerialIDLua = ProtoRequest.GetSerial();
        return PRequest;
    }
}
/// <summary>
/// 接收的包回传体
/// </summary>
public class MPacketRespon
{
    private ProtoRespon objBuf;

    private LuaProRespon luaRespon;
    public LuaProRespon RrotoLuaRespon
    {
        // Created once and then refreshed from objBuf and DataRecive on every read, so it follows
        // the latest response; ProtoRespon must be set before this is read.
        get
        {
            if (luaRespon == null)
            {
                luaRespon = new LuaProRespon();
            }
            luaRespon.ProtoCMD = objBuf.ProtoCMD;
            luaRespon.bReciveArray = this.DataRecive;
            luaRespon.sFunctionCall = objBuf.LuaFunctionCs;
            return luaRespon;
        }
    }

    /// <summary>
    /// 数据包的协议对象
    /// </summary>
    public ProtoRespon ProtoRespon
    {
        get { return objBuf; }
        set { objBuf = value; }
    }

    public int SerialID
    {
        get
        {
            if (objBuf != null)
            {
                return this.ProtoRespon.SerialID;
            }
            // -1 means no response has been parsed.
            return -1;
        }
    }
    public int ProtoCMD
    {
        get
        {
            if (objBuf != null)
            {
                return this.ProtoRespon.ProtoCMD;
            }
            return -1;
        }
        // Assignments are ignored; the value always mirrors the parsed response.
        set { }
    }

    public string RetCodeMsg
    {
        get
        {
            // Only the first SysNotify entry is reported; "RetNull" covers a missing response or
            // an absent or empty notify array.
            if (objBuf != null && objBuf.SysNotify != null&& objBuf.SysNotify.Length>0)
            {
                return this.ProtoRespon.SysNotify[0].ToString();
            }
            return "RetNull";
        }
    }

    /// <summary>
    /// 接受到的数据
    /// </summary>
    public byte[] DataRecive;

    public void DoUpdate()
    {
        // This forwards to the parsed response, so ProtoRespon must be set first.
        ProtoRespon.DoUpdate();
    }

    public static MPacketRespon CreatResponInfo(byte[] data, int dataLen)
    {
        MemoryStream mStream = new MemoryStream(data);
        // The stream covers the whole array; the same bytes are also kept in DataRecive for the
        // Lua view.
        ProtoRespon objProto = ProtoBuf.Serializer.Deserialize<ProtoRespon>(mStream);
        MPacketRespon prespon = new MPacketRespon();
        prespon.ProtoRespon = objProto;
        prespon.DataRecive = data;
        mStream.Close();
        return prespon;
    }

}

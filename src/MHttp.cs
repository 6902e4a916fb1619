/*
 * Static helpers for the HTTP layer. CreatRequest turns an MHttpInfo's post string into a UTF-8
 * form POST with a 15-second timeout and writes the body before returning, so callers only need to
 * fetch the response. UrlEncode percent-escapes every UTF-8 byte, and ReadUTF and ReadBaseUTF
 * decode strings from a BinaryReader. The two coroutines download a URL with WWW and pass the
 * bytes to an MNetBehaviour's DealStream.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Collections;
using UnityEngine;

public class MHttp
{
	public MHttp ()
	{
	}
	
	public static HttpWebRequest CreatRequest (Stream writer, MHttpInfo mInfo)
	{
		HttpWebRequest request = null;

		string sPost = mInfo.GetPostString ();

		// A null post string is replaced by "0" before encoding, because Encoding.UTF8.GetBytes
		// throws on a null string.
		if (sPost == null)
			sPost = "0";
		
		byte[] data = Encoding.UTF8.GetBytes (sPost);
		request = (HttpWebRequest)WebRequest.Create (mInfo.URL);
		request.Method = "POST";
		// The value is in milliseconds, so 15000 lets GetRequestStream and GetResponse wait up to
		// 15 seconds.
		request.Timeout = 15000;
		//设置ContentType
		request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
		//获得发送长度
		request.ContentLength = data.Length;
		
		request.ProtocolVersion = HttpVersion.Version11;
		//writer通过HttpWebRequest对象实例的GetRequestStream方法来获取
		writer = request.GetRequestStream ();		
		// The body is written and the stream closed here. The returned request is then ready for
		// GetResponse, and ContentLength was set from the same array.
		writer.Write (data, 0, data.Length);
		writer.Close ();
		
		if (MDebug.IsTestHttp) { 
			MDebug.Log (sPost);
		}
		
		return request;
	}
	
        public static string UrlEncode(string str)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); //默认是System.Text.Encoding.Default.GetBytes(str)
            for (int i = 0; i < byStr.Length; i++)
            {
                // Every byte is escaped, plain ASCII included. Convert.ToString(b, 16) gives
                // lowercase hex with no leading zero (10 gives "a"), and that goes through
                // MNGUITools.GetSendCode with width 2 before "%" is added.
                sb.Append(@"%" + MNGUITools.GetSendCode(Convert.ToString(byStr[i], 16), 2));
            }

            return (sb.ToString());
        }

	public static WWWForm GetBaseForm ()
	{
		//new 一个 WWWForm，并相应地为它添加字段      
		WWWForm form = new WWWForm ();
		form.AddField ("clientId", UserConfig.ClientId);
   
		return form;
	}

	public static string ReadUTF (BinaryReader br)
	{
		string sRet = string.Empty;
		
		// The prefix counts bytes, not characters, and is signed 16-bit, so it allows at most
		// 32767 bytes. A negative prefix makes ReadBytes throw.
		short iLen = br.ReadInt16 ();
		
		byte[] bUtf = br.ReadBytes (iLen);
		sRet = Encoding.UTF8.GetString (bUtf);
		
		return sRet;
	}
	
	public static string ReadBaseUTF (BinaryReader br, int len)
	{
		string sRet = string.Empty;
		
		byte[] bUtf = br.ReadBytes (len);
		sRet = Encoding.UTF8.GetString (bUtf);
		
		return sRet;
	}
	
	
	public static IEnumerator GetConnect (MNetBehaviour iHttp, string sUrl)
	{
		WWW data = new WWW (sUrl);
		// Yielding the WWW suspends the coroutine until the download ends. The reader is closed
		// right after DealStream returns, so DealStream must finish reading before it returns.
		yield return data;
        MemoryStream ms = new System.IO.MemoryStream(data.bytes);       
        MBinaryReader br = new MBinaryReader(ms);
		iHttp.DealStream (br);
		br.Close ();
		data.Dispose ();
	}
	
	/// <summary>
	/// Same steps as GetConnect.
	/// </summary>
	public static IEnumerator GetConnectTest (MNetBehaviour iHttp, string sUrl)
	{
		WWW data = new WWW (sUrl);
		yield return data;
        MemoryStream ms = new System.IO.MemoryStream(data.bytes);
        MBinaryReader br = new MBinaryReader(ms);
        iHttp.DealStream(br);
        br.Close();
        data.Dispose();
	}

}

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class MFile : MonoBehaviour
{
    string sFile = null;
    MBinaryReader mbr;
    FileStream fileStream;

    public MFile(string file)
    {
        sFile = file;
    }

    public static ArrayList loadStringFile(string path, string name)
    {
        StreamReader r = null;
#if UNITY_ANDROID 
        path = Application.persistentDataPath + "//" + path;
#else
         path = Application.persistentDataPath + "//" + path;
#endif
        try
        {
            MDebug.Log(path + "/" + name);
            r = File.OpenText(path + "//" + name);
            ArrayList aa = new ArrayList();
            String _info = null;
            while ((_info = r.ReadLine()) != null)
            {
                aa.Add(_info);
            }
            r.Close();
            r.Dispose();
            MDebug.Log("Load ok!");
            return aa;
        }
        catch (Exception e)
        {
            MDebug.Log(e.Message);
        }
        return null;
    }

    private string filepath;
    void Start()
    {
        filepath =
#if UNITY_EDITOR
        "file://" + Application.streamingAssetsPath + "/";
#elif UNITY_ANDROID
                 "jar:file://" + Application.dataPath + "!/assets/";
#else
                "file:///" + Application.dataPath + "/Raw/";
#endif
    }

    public static string StreamPath
    {
        get
        {
            string path = "file://" + Application.streamingAssetsPath + "/";

            path = Application.streamingAssetsPath + "/";
            if (Application.isEditor)
            {
                path = "file://" + Application.streamingAssetsPath + "/";
            }
            return path;
        }
    }


    public MBinaryReader Open()
    {
        try
        {
            fileStream = File.OpenRead(this.sFile);
            mbr = new MBinaryReader(fileStream);
            return mbr;
        }
        catch (Exception e)
        {
            Close();
            MDebug.LogError(e.ToString());
        }
        return null;
    }

    public void Close()
    {
        if (fileStream != null)
            fileStream.Close();
        if (mbr != null)
            mbr.Close();
    }

    public static void WriteFile(string path, string name, string info)
    {
        try
        {
#if UNITY_ANDROID 
            path = Application.persistentDataPath + "//" + path;
#else
              path = Application.persistentDataPath + "//" + path;
#endif
            if (!System.IO.Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                dir.Create();
            }
            FileInfo f = new FileInfo(path + "//" + name);
            StreamWriter w;
            if (!f.Exists)
            {
                w = f.CreateText();
            }
            else
            {
                w = f.AppendText();
            }
            w.WriteLine(info);
            w.Close();
            w.Dispose();
        }
        catch (Exception err)
        {
            MDebug.LogError(err);
            MDebug.Log(name + ":Creat fail:" + err.Message);
        }
    }

    public static void WriteFile(string path, string name, byte[] data)
    {
        try
        {
#if UNITY_ANDROID 
            path = Application.persistentDataPath + "//" + path;
#else
            path = Application.persistentDataPath + "//" + path;
#endif
            if (!System.IO.Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                dir.Create();
            }
            FileInfo f = new FileInfo(path + "//" + name);
            FileStream fs;
            if (f.Exists)
            {
                f.Delete();
            }
            fs = f.Create();
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(data);
            w.Flush();
            fs.Flush();
            w.Close();
            fs.Close();
            fs.Dispose();

            MDebug.LogOk(f.FullName + ":" + data.Length + ":ok");
        }
        catch (Exception err)
        {
            MDebug.LogError(err.Message);
            MDebug.Log(name + ":Creat fail:" + err.Message);
        }
    }

    public static T ReadAsObject<T>(string path, string name)
    {
        byte[] data = ReadFile(path, name);
        if (data != null)
        {
            MemoryStream ms = new MemoryStream(data);
            T proto = Serializer.Deserialize<T>(ms);
            ms.Close();
            return proto;
        }
        throw new Exception("File null");
    }

    public static T ReadAsObject<T>(byte[] data)
    {
        if (data != null)
        {
            MemoryStream ms = new MemoryStream(data);
            T proto = Serializer.Deserialize<T>(ms);
            ms.Close();
            return proto;
        }
        throw new Exception("File null");
    }

    public static bool IsExist(string path, string name)
    {
        FileInfo f = new FileInfo(path + "//" + name);
        return f.Exists;
    }


    public static IEnumerator ReadFileFromStreamAsset(string fName, NetEvent.WWWReadDelegate readDeal)
    {
        string url = MFile.StreamPath + fName;
        string path = url;
        if (File.Exists(MABundleManager.CanWritePath + "assetbundle_resources/" + fName))
        {
            path = "file://" + MABundleManager.CanWritePath + "assetbundle_resources/" + fName;
            MDebug.Log("ReadWB:file://" + MABundleManager.CanWritePath + "assetbundle_resources/" + fName);
        }
        MDebug.Log(path);
        WWW wfile = new WWW(path);
        yield return wfile;
        if (wfile.size <= 0)
        {
            wfile.Dispose();
            FactoryNGUI.AddMsgError(fName + " not exist!!");
            yield break;
        }
        byte[] data = null;
        data = wfile.bytes;
        wfile.Dispose();

        if (readDeal != null) readDeal(data);
        MDebug.LogOk(data.Length + ":read ok");
    }

    /**读取文件()*/
    public static byte[] ReadFile(string fpath, string name)
    {
        try
        {
            FileStream fs;
#if UNITY_ANDROID 
            string pthp = Application.persistentDataPath + "/" + fpath;

#else
            string pthp = Application.persistentDataPath + "/" + fpath;
#endif
            if (!Directory.Exists(pthp))
            {
                return null;
            }
            MDebug.Log(pthp + "/" + name);
            FileInfo f = new FileInfo(pthp + "/" + name);
            if (!f.Exists)
            {
                return null;
            }
            fs = f.Open(FileMode.Open);
            MDebug.Log(f.Name + ":" + f.Length);
            BinaryReader reader = new BinaryReader(fs);
            byte[] data = new byte[f.Length];
            reader.Read(data, 0, data.Length);
            reader.Close();
            reader.Close();
            fs.Close();
            fs.Dispose();

            MDebug.LogOk(f.FullName + ":" + data.Length + ":read ok");
            return data;
        }
        catch (Exception err)
        {
            MDebug.LogError(err.Message);
            MDebug.Log(name + ":Creat fail:" + err.Message);
        }
        return null;
    }


    /**在SD卡建立文件夹*/
    public static void CreatStreamFile(string path, string name)
    {
        try
        {
#if UNITY_ANDROID 
            path = Application.persistentDataPath + "//" + path;
#else
            path = Application.persistentDataPath + "//" + path;
#endif
            if (!System.IO.Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                dir.Create();
            }
            //文件的路径,建立创建模式,增加读取属性  
            FileStream fs = new FileStream("D:\\inf.dlv", FileMode.Create, FileAccess.ReadWrite);
            byte[] data = new byte[] { 1, 2, 3 };
            fs.Write(data, 0, data.Length);
            fs.Close();
            fs.Dispose();
        }
        catch (Exception err)
        {
            MDebug.Log(":Creat fail:" + err.Message);
        }
    }

    public static void CreatFile(string path, string name, string info)
    {
        try
        {
#if UNITY_ANDROID 
            path = Application.persistentDataPath + "//" + path;
#else
            path = Application.persistentDataPath + "//" + path;
#endif
            FileInfo f = new FileInfo(path + "//" + name);
            if (!System.IO.Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                dir.Create();
            }
            StreamWriter w;
            if (!f.Exists)
            {
                w = f.CreateText();
            }
            else
            {
                w = f.AppendText();
            }
            MDebug.Log(f.FullName);
            w.WriteLine(info);
            w.Close();
            w.Dispose();
            MDebug.Log("Creat ok!");
        }
        catch (Exception err)
        {
            MDebug.Log(name + ":Creat fail:" + err.Message);
        }
    }
}

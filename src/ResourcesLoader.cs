using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cached loader for role models, textures and animations. Assets come from Resources (path
/// without extension) and are kept until ClearAll; a missing asset gives null.
/// </summary>
public class ResourcesLoader
{
    private static ResourcesLoader mInstance;

    public static ResourcesLoader Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ResourcesLoader();
            }
            return mInstance;
        }
    }

    private Dictionary<string, Object> dicRes = new Dictionary<string, Object>();

    /// <summary>
    /// ext is the file extension the asset had in its bundle; sPanelName the panel that uses it.
    /// </summary>
    public Object Load(string path, string ext, string sPanelName)
    {
        if (string.IsNullOrEmpty(path)) return null;
        Object res;
        if (dicRes.TryGetValue(path, out res) && res != null)
        {
            return res;
        }
        res = Resources.Load(path);
        if (res != null)
        {
            dicRes[path] = res;
        }
        return res;
    }

    public Texture LoadTexture(string path, string ext, string sPanelName)
    {
        return Load(path, ext, sPanelName) as Texture;
    }

    public AnimationClip LoadAnimation(string path, string ext, string sPanelName)
    {
        return Load(path, ext, sPanelName) as AnimationClip;
    }

    public void ClearAll()
    {
        dicRes.Clear();
    }
}

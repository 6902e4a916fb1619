/*
 * Loads prefabs and instantiates them. loadRes first asks an MABundleLoader for the path plus an
 * extension, and falls back to Resources.Load when that returns null. InitProfebObject keeps the
 * loaded source for two panels in static fields so they load once, clones the source, and can
 * attach the clone under a parent. The other Init helpers only build a path under "UI/", and
 * "Prefabs/" is prefixed to it before loading.
 */
using System;
using System.Collections;
using UnityEngine;

/**
 * 资源工厂
 */
public class MResFactory
{
    public const string ResUIPanel = "UI/Panel/";

    public static GameObject mPanelBattle;

    public static GameObject mPanelArrow;

    private static Hashtable htRes = new Hashtable(0);

    public MResFactory()
    {
    }

    /// <summary>
    /// 加载系统里的统一资源
    /// </summary>
    public void initUIRes()
    {
    }

    /**
     * 销毁
     */
    public void destroyUI()
    {
    }

    public void read()
    {
    }

    public static GameObject InitNGUIObject(String name, String sPanel)
    {
        return InitProfebObject("UI/" + name, sPanel);
    }

    public static GameObject InitNGUILabelObject(String name, String sPanel)
    {
        return InitProfebObject("UI/Label/" + name, sPanel);
    }

    public static GameObject InitNGUIItemObject(String name, GameObject goParent, String sPanel)
    {
        return InitProfebObject("UI/Item/" + name, goParent, sPanel);
    }

    public static GameObject InitProfebObject(String name, String sPanel)
    {
        return InitProfebObject(name, null, sPanel);
    }

    public static GameObject InitPanelProfeb(string sResName, GameObject goRoot)
    {
        return InitProfebObject(ResUIPanel + sResName, goRoot, sResName);
    }

    public static GameObject InitProfebObject(String name, GameObject parent, String sPanel)
    {

        object o;
        if (name == "UI/Panel/PanelBattle")
        {
            // Unity's equality treats a destroyed object as null, so a destroyed cached source is
            // loaded again.
            if (mPanelBattle == null)
            {
                o = loadRes("Prefabs/" + name, sPanel, AssetExt.prefab);
                mPanelBattle = o as GameObject;
            }
            else
            {
                o = mPanelBattle;
            }
        }
        else if (name == "UI/Panel/PanelArrow")
        {
            if (mPanelArrow == null)
            {
                o = loadRes("Prefabs/" + name, sPanel, AssetExt.prefab);
                mPanelArrow = o as GameObject;
            }
            else
            {
                o = mPanelArrow;
            }
        }
        else
        {
            o = loadRes("Prefabs/" + name, sPanel, AssetExt.prefab);
        }
        if (o == null)
        {
            MDebug.Log("Prefabs/" + name + (o == null));
            return null;
        }
        // Every call returns a new clone of the loaded source.
        var obj = UnityEngine.Object.Instantiate(o as UnityEngine.Object) as GameObject;

        // z is read before reparenting, while the local position still equals the clone's own
        // position. Once parented, x and y are zeroed but this depth is kept.
        float z = obj.transform.localPosition.z;
        if (parent != null)
        {
            Transform t = obj.transform;
            t.parent = parent.transform;
            t.localPosition = new Vector3(0, 0, z);
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;

            MUIPanel mpanel = obj.GetComponent<MUIPanel>();
            // Panels marked IsCustomLayer keep their own layer; every other clone takes the
            // parent's layer through NGUITools.SetLayer.
            if (mpanel == null || !mpanel.IsCustomLayer)
            {
                NGUITools.SetLayer(obj, parent.layer);
            }
        }

        return obj;
    }
    /**加载系统资源*/
    public static object loadSystemRes(String sResName)
    {
        return loadRes("Prefabs/UI/Tools/" + sResName, sResName, AssetExt.prefab);
    }

    public enum AssetExt
    {
        prefab,
        png,
        jpg,
        fbx,
        txt
    };

    public static void DestroyAllRes()
    {
        htRes.Clear();
    }
    //加载资源
    public static object loadRes(string path, string sPanelName, AssetExt aExt)
    {
        string sourthPath = path;

        var Loader = new MABundleLoader();
        // The enum value becomes its name in the string. For example,
        // InitPanelProfeb("PanelBattle", root) asks for "Prefabs/UI/Panel/PanelBattle.prefab" with
        // the panel name "PanelBattle".
        var res = Loader.LoadAssetBundleSync(path + "." + aExt, sPanelName);

        if (res == null)
        {
            res = Resources.Load(path);
        }
        return res;
    }
}

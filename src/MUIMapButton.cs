/*
 * Drives one building button on a map screen. UpdateInfo stores the building data and parent
 * screen and sets the lock, ring, effect, level, name and reward display. Presses swap renderer
 * materials and scale the target, clicks forward to the parent and the building data, and each
 * frame the target faces the camera. OnPress reads materials from PanelParent without a null
 * check, so the parent must be set in the Inspector or by UpdateInfo before any press.
 */
using UnityEngine;

public class MUIMapButton : MonoBehaviour
{
    static public string ModuleName = "muimapbutton_lua";

    public MUIMapScreen PanelParent;

    public UIMapInfo.UIBuildInfo mUIBuildInfo;
    public GameObject BTName;
    public GameObject Lock;
    public GameObject Quan;
    public Transform TCamera;
    public GameObject TObj;
    public UILabel TxtLevel;
    public UILabel TxtName;
    public UILabel TxtNum;
    public UITexture Icon;
    public UISprite IconBG;
    public UISprite AtkEffect;
    public GameObject ObjInfo;
    public GameObject YDObj;

    public MeshRenderer[] mMeshRenderer;
    public MeshRenderer TSRenderer;
    public Material mMaterial;

    /// <summary>
    /// Clears the held references when the object is destroyed, unless Lua takes over.
    /// </summary>
    public void OnDestroy()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnDestroy", new object[] { gameObject })) return;

        PanelParent = null;
        mUIBuildInfo = null;
        BTName = null;
        Lock = null;
        Quan = null;
        TCamera = null;
        TObj = null;
        TxtLevel = null;
        TxtName = null;
        TxtNum = null;
        Icon = null;
        IconBG = null;
        AtkEffect = null;
        ObjInfo = null;
        mMeshRenderer = null;
        TSRenderer = null;
        mMaterial = null;
    }

    public virtual void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] { gameObject })) return;

        // The parent learns of the click by the object's name before the building data handles it;
        // either step is skipped when unset.
        if (PanelParent != null)
            PanelParent.ClickBuild(gameObject.name);

        if (mUIBuildInfo != null)
        {
            MDebug.Log(gameObject.name);
            mUIBuildInfo.OnClick();
        }
    }

    public void UpdateInfo(UIMapInfo.UIBuildInfo mInfo, MUIMapScreen mMapInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateInfo", new object[] { gameObject, mInfo, mMapInfo })) return;

        mUIBuildInfo = mInfo;
        PanelParent = mMapInfo;
        // 属性处理
        if (AtkEffect != null)
            MNGUITools.DeActiveObject(AtkEffect.gameObject);
        // AtkEffect is hidden first, so only status 3 shows it. Status 0 hides the lock and ring,
        // 1 shows the lock, 2 shows the ring, and 3 leaves the lock and ring as they were.
        switch (mUIBuildInfo.StatusBuild)
        {
            case 0:
                MNGUITools.DeActiveObject(Lock);
                MNGUITools.DeActiveObject(Quan);
                break;
            case 1:
                MNGUITools.ActiveObject(Lock);
                MNGUITools.DeActiveObject(Quan);
                break;
            case 2:
                MNGUITools.DeActiveObject(Lock);
                MNGUITools.ActiveObject(Quan);
                break;
            case 3:
                if (AtkEffect != null)
                    MNGUITools.ActiveObject(AtkEffect.gameObject);
                break;
        }


        // 属性处理
        if (TxtLevel != null)
        {
            MNGUITools.SetActive(TxtLevel.gameObject, false);
            // A level of 0 or more is shown, so 5 appears as "Lv5"; a negative level hides the
            // label.
            if (mInfo.Level >= 0)
            {
                MNGUITools.SetActive(TxtLevel.gameObject, true);
                TxtLevel.text = "Lv" + mInfo.Level.ToString();
            }
            else
            {
                MNGUITools.SetActive(TxtLevel.gameObject, false);
            }
        }
        // 属性处理
        if (mInfo.Name != null && mInfo.Name.Length > 0 && TxtName != null)
        {
            TxtName.text = mInfo.Name;
        }

        if (mInfo.GangBaseData != null)
        {
            // Reading material gives this renderer its own material instance, so the shader change
            // affects only this button.
            GetComponent<MeshRenderer>().material.shader = Shader.Find("Unlit/Transparent Cutout");
            MNGUITools.SetActive(ObjInfo, true);
            TxtName.text = mInfo.GangBaseData.Name;
            // The first reward's first item supplies the count, icon and quality background, so
            // both lists must be non-empty.
            TxtNum.text = mInfo.GangBaseData.RewardsList[0].ItemList[0].Nums.ToString();
            UIFactory.SetIconTex("FuDi", mInfo.GangBaseData.RewardsList[0].ItemList[0].IDBaseItem, Icon);
            IconBG.spriteName = "bg-ql1-" + MDBFactory.Instance.GetItemBase(mInfo.GangBaseData.RewardsList[0].ItemList[0].IDBaseItem).Quality;
            if (mInfo.gStatusInfo != null)
            {
                if (mInfo.gStatusInfo.IsGangOwn)
                {
                    // When IsGangOwn is set, the current gang name is appended in green NGUI color
                    // tags, as in "Name[00ff00](Gang)[-]".
                    TxtName.text = mInfo.GangBaseData.Name + "[00ff00](" + mInfo.gStatusInfo.GangNameCurrent + ")[-]";
                }
                else
                {
                    TxtName.text = mInfo.GangBaseData.Name;
                }
            }
            else
            {
                TxtName.text = mInfo.GangBaseData.Name;
            }
        }
    }

    public virtual void OnPress(bool isPressed)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnPress", new object[] { gameObject, isPressed })) return;

        if (isPressed)
        {
            // Pressing scales TObj to 1.05 over 0.1 seconds and gives each assigned renderer the
            // parent's mMaterialAdd. Releasing scales it back and restores the parent's mMaterial,
            // with TSRenderer taking this button's own mMaterial.
            TweenScale.Begin(TObj, 0.1f, new Vector3(1.05f, 1.05f, 1.05f));
            if (mMeshRenderer != null)
            {
                for (int i = 0; i < mMeshRenderer.Length; i++)
                {
                    if (mMeshRenderer[i] != null)
                        mMeshRenderer[i].material = PanelParent.mMaterialAdd;
                }
            }
        }
        else
        {
            TweenScale.Begin(TObj, 0.1f, Vector3.one);
            if (mMeshRenderer != null)
            {
                for (int i = 0; i < mMeshRenderer.Length; i++)
                {
                    if (mMeshRenderer[i] != null)
                        mMeshRenderer[i].material = PanelParent.mMaterial;
                }
            }
            if (TSRenderer != null)
            {
                TSRenderer.material = mMaterial;
            }
        }
    }

    void Update()
    {
        if (TObj != null && TCamera != null)
        {
            // Turns TObj's forward axis toward the camera every frame so it keeps facing the view.
            TObj.transform.LookAt(TCamera.transform.position);
        }

    }
}

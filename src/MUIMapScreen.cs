using UnityEngine;

/// <summary>
/// The main-city map (map prefab MainScreenMapNew, kept in Game.mainScreenMapNew). Its building
/// buttons (MUIMapButton) report their clicks here by the building's object name, which names the
/// panel the building opens. The two materials are the buildings' normal and pressed looks.
/// </summary>
public class MUIMapScreen : MonoBehaviour
{
    public static string ModuleName = "muimapscreen_lua";

    public Material mMaterial;
    public Material mMaterialAdd;
    /// <summary>
    /// The player's home (jia yuan) building, which shows the player's head.
    /// </summary>
    public MUIMapButton btJiaYuan;

    /// <summary>
    /// Every building button that has no map yet gets this one, with a plain building (no level,
    /// free).
    /// </summary>
    void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new object[] { gameObject })) return;

        foreach (MUIMapButton bt in GetComponentsInChildren<MUIMapButton>(true))
        {
            if (bt.PanelParent == null)
            {
                bt.UpdateInfo(new UIMapInfo.UIBuildInfo(), this);
            }
        }
        UpdateJiaYuanIcon();
    }

    public void ClickBuild(string sBuild)
    {
        if (Util.LuaToTakeOver(ModuleName + ".ClickBuild", new object[] { gameObject, sBuild })) return;

        if (string.IsNullOrEmpty(sBuild) || UIFactory.Instance == null)
            return;
        UIFactory.Instance.ShowGamePanel(sBuild);
        // The readme reads db/readme.db when its opener asks for it.
        MUIReadmePanel readme = UIFactory.Instance.GetPanel(sBuild) as MUIReadmePanel;
        if (readme != null)
        {
            readme.UpdateInfo();
        }
    }

    /// <summary>
    /// Redraws the head on the home building: the player's hero icon, or the uploaded picture when
    /// the player has one.
    /// </summary>
    public void UpdateJiaYuanIcon()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateJiaYuanIcon", new object[] { gameObject })) return;

        if (btJiaYuan == null || btJiaYuan.Icon == null || MDBFactory.Instance.XiaKePlayer == null)
            return;
        UIFactory.SetIconTex(gameObject.name, MDBFactory.Instance.XiaKePlayer.IconID, btJiaYuan.Icon);
        if (UserConfig.IconVersion > 0)
        {
            MDownloadClient.Instance.GetImaIcon(UserConfig.IconVersion, UserConfig.RoleID, 0, DownLoadIma);
        }
    }

    private void DownLoadIma(MDownloadInfo md)
    {
        if (btJiaYuan != null && btJiaYuan.Icon != null)
        {
            btJiaYuan.Icon.mainTexture = md.CreatImage(64, 64);
        }
    }
}

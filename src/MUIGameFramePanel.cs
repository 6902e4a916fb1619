using UnityEngine;

/// <summary>
/// 主界面框架 (PanelGameFrame): the frame around the main screen with the menu bar, shown after
/// login and hidden while full-screen views and battles run.
/// </summary>
public class MUIGameFramePanel : MUIPanel
{
    public MUIGameMenuList MenuList;

    /// <summary>
    /// The player's name and figures shown on the frame.
    /// </summary>
    public UILabel lableTitle;
    public MNumsItem LevelNums;
    public MNumsItem LevelVipNums;
    public MNumsItem GoldNums;
    public MNumsItem MoneyNums;
    public MNumsItem TiliNums;

    /// <summary>
    /// The gang menu is shown instead of the main menu.
    /// </summary>
    public bool IsGangMenu;

    /// <summary>
    /// The main menu (PanelGameMain) is open.
    /// </summary>
    public bool IsMainMenu
    {
        get { return UIFactory.Instance.GetPanel(UIFactory.PanelGameMain) != null; }
    }

    /// <summary>
    /// The main menu is open and visible.
    /// </summary>
    public bool IsMainPanelShow
    {
        get
        {
            MUIPanel main = UIFactory.Instance.GetPanel(UIFactory.PanelGameMain);
            return main != null && main.gameObject.activeInHierarchy;
        }
    }

    /// <summary>
    /// Entering the game from login: the loading screen closes and the main menu opens.
    /// </summary>
    public void BackToFromLogin()
    {
        IsGangMenu = false;
        UIFactory.Instance.HiddenLoading();
        UIFactory.Instance.EnterMainUI();
    }

    public override void OnEnable()
    {
        UpdatePlayerInfo();
    }

    /// <summary>
    /// Shows the player's name, level, VIP, gold, silver and energy as the store holds them.
    /// </summary>
    public override void UpdatePlayerInfo()
    {
        ProtoGameRespon.MPlayerInfo pInfo = MDBFactory.Instance != null ? MDBFactory.Instance.PlayerInfo : null;
        if (pInfo == null)
        {
            return;
        }
        lableTitle.text = UserConfig.RoleName;
        LevelNums.Nums = MDBFactory.PlayerLevel;
        LevelVipNums.Nums = pInfo.VipLevel;
        GoldNums.Nums = pInfo.Gold;
        MoneyNums.Nums = pInfo.Money;
        TiliNums.lableNums.text = pInfo.Tili + "/" + pInfo.TiliMax;
    }

    /// <summary>
    /// Closing the frame (from a page that ends on it) brings the player back to the main screen.
    /// </summary>
    public override void HandleCloseButton()
    {
        UIFactory.Instance.EnterMainUI();
    }

    /// <summary>
    /// Hides the red-dot hints of the menu.
    /// </summary>
    public void HiddenPoint()
    {
    }
}

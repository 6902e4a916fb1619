using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

/// <summary>
/// 界面工厂: opens panels by prefab name under the UI root (the object carrying MUIRoot), keeps
/// the open panels by name, and owns the shared widgets: wait bar, loading screen, float tips and
/// alerts. It lives as a component on a system object; Instance is set in Awake.
/// </summary>
public class UIFactory : MonoBehaviour
{
    #region 面板名称
    public const string PanelGameFrame = "PanelGameFrame";
    public const string PanelGameMain = "PanelGameMain";
    public const string PanelAccount = "PanelAccount";
    public const string PanelFloatTip = "PanelFloatTip";
    public const string PanelFloatTipBettle = "PanelFloatTipBettle";
    public const string PanelWait = "PanelWait";
    public const string PanelLoading = "PanelLoading";
    public const string PanelAlertConfirm = "PanelAlertConfirm";
    public const string PanelAlertMenu = "PanelAlertMenu";
    public const string PanelGoldUse = "PanelGoldUse";
    public const string PanelPaySuccel = "PanelPaySuccel";
    public const string PanelTextInfo = "PanelTextInfo";
    public const string PanelNewFucntionTip = "PanelNewFucntionTip";

    public const string FloatText = "FloatTextSpawNew";
    public const string FloatItemNeedName = "FloatItemNeed";
    public const string FloatBigTip = "FloatBigTip";
    public const string FloatAtkAddTip = "FloatAtkAddTip";
    #endregion

    private static UIFactory mInstance;

    public static UIFactory Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Name of the panel opened last; icon textures of list rows are cached under it.
    /// </summary>
    public static string sPanelCurrentProfabName = string.Empty;

    /// <summary>
    /// Open panels by prefab name.
    /// </summary>
    private Dictionary<string, MUIPanel> dicPanel = new Dictionary<string, MUIPanel>();
    /// <summary>
    /// Names opened with ShowGamePanel: a new one replaces them.
    /// </summary>
    private List<string> listGamePanel = new List<string>();
    /// <summary>
    /// Alert frames (ShowGameAlertPanel) and alert boxes, newest last.
    /// </summary>
    private List<MUIPanel> listAlertPanel = new List<MUIPanel>();
    /// <summary>
    /// Delegates that run when the named panel is opened next.
    /// </summary>
    private Dictionary<string, List<NetEvent.TipArrowDelegate>> dicEventDeleg = new Dictionary<string, List<NetEvent.TipArrowDelegate>>();
    /// <summary>
    /// Run when the named panel is closed (team/player views hand the game frame back this way).
    /// </summary>
    private Dictionary<string, NetEvent.CloseTeamInfoDelegate> dicCloseDeleg = new Dictionary<string, NetEvent.CloseTeamInfoDelegate>();

    private MUIRoot uiRoot;
    private MUIFloatTipPanel floatTipPanel;
    private MUIFloatTipBettlePanel floatSpawPanel;
    private GameObject goWaitPanel;
    private GameObject goLoadingPanel;
    private NetEvent.LoadPanelHiddenDelegate loadingDeleg;

    private bool isEnableAllClick = true;
    private bool isWaitAlways;
    private long lastAtkNums = -1;

    private int iFromWindowType;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    #region 根节点

    /// <summary>
    /// The UI root: the object carrying MUIRoot. Found once and kept.
    /// </summary>
    public GameObject UIRoot
    {
        get
        {
            if (uiRoot == null)
            {
                uiRoot = UnityEngine.Object.FindObjectOfType<MUIRoot>();
            }
            return uiRoot != null ? uiRoot.gameObject : null;
        }
    }

    public Camera CameraUINormal
    {
        get
        {
            return UIRoot != null ? uiRoot.CameraUINormal : null;
        }
    }

    #endregion

    #region 面板

    public GameObject InitPanel(string sName)
    {
        return InitPanel(sName, false, null);
    }

    public GameObject InitPanel(string sName, bool isCloseOther)
    {
        return InitPanel(sName, isCloseOther, null);
    }

    /// <summary>
    /// Opens the panel prefab sName under goRoot (the UI root when null). A panel of that name that
    /// is already open under the UI root is shown again instead of made twice. isCloseOther closes
    /// the other game panels first. Panels opened under their own root (sub-pages) are not kept
    /// in the registry.
    /// </summary>
    public GameObject InitPanel(string sName, bool isCloseOther, GameObject goRoot)
    {
        if (isCloseOther)
        {
            CloseGamePanels();
        }
        if (goRoot == null)
        {
            MUIPanel open = GetPanel(sName);
            if (open != null)
            {
                MNGUITools.SetActive(open.gameObject, true);
                open.OnShow();
                RunEventDeleg(sName);
                return open.gameObject;
            }
        }

        GameObject go = CreatPanel(sName, goRoot);
        if (go == null)
        {
            return null;
        }
        MUIPanel panel = go.GetComponent<MUIPanel>();
        if (panel != null && goRoot == null)
        {
            dicPanel[sName] = panel;
        }
        sPanelCurrentProfabName = sName;
        RunEventDeleg(sName);
        return go;
    }

    /// <summary>
    /// Instantiates a panel prefab without registering it; null when the prefab does not exist.
    /// </summary>
    GameObject CreatPanel(string sName, GameObject goRoot)
    {
        GameObject go = MResFactory.InitPanelProfeb(sName, goRoot != null ? goRoot : UIRoot);
        if (go == null)
        {
            MDebug.LogError("UIFactory: no panel prefab " + sName);
            return null;
        }
        go.name = sName;
        MUIPanel panel = go.GetComponent<MUIPanel>();
        if (panel != null)
        {
            panel.ProfabName = sName;
        }
        return go;
    }

    /// <summary>
    /// An open panel by name, or null. Destroyed panels are dropped from the registry here.
    /// </summary>
    public MUIPanel GetPanel(string sName)
    {
        if (string.IsNullOrEmpty(sName)) return null;
        MUIPanel panel;
        if (dicPanel.TryGetValue(sName, out panel))
        {
            if (panel != null)
            {
                return panel;
            }
            dicPanel.Remove(sName);
        }
        return null;
    }

    /// <summary>
    /// A full-screen game panel: alerts and the previous game panel are closed first.
    /// </summary>
    public void ShowGamePanel(string sName)
    {
        CloseAllAlertPanel();
        CloseGamePanels();
        if (InitPanel(sName) != null)
        {
            listGamePanel.Add(sName);
        }
    }

    /// <summary>
    /// A framed panel shown over the current one; CloseAlertFramePanel closes the newest.
    /// </summary>
    public void ShowGameAlertPanel(string sName)
    {
        GameObject go = InitPanel(sName);
        if (go == null) return;
        MUIPanel panel = go.GetComponent<MUIPanel>();
        if (panel != null)
        {
            listAlertPanel.Remove(panel);
            listAlertPanel.Add(panel);
        }
    }

    public void CloseAlertFramePanel()
    {
        PruneAlerts();
        if (listAlertPanel.Count <= 0) return;
        MUIPanel panel = listAlertPanel[listAlertPanel.Count - 1];
        listAlertPanel.RemoveAt(listAlertPanel.Count - 1);
        ClosePanel(panel);
    }

    public void CloseAllAlertPanel()
    {
        PruneAlerts();
        List<MUIPanel> list = new List<MUIPanel>(listAlertPanel);
        listAlertPanel.Clear();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            ClosePanel(list[i]);
        }
    }

    void PruneAlerts()
    {
        listAlertPanel.RemoveAll(p => p == null);
    }

    void CloseGamePanels()
    {
        List<string> names = new List<string>(listGamePanel);
        listGamePanel.Clear();
        foreach (string s in names)
        {
            DestoryPanel(s);
        }
    }

    public void DestoryPanel(string sName)
    {
        MUIPanel panel = GetPanel(sName);
        dicPanel.Remove(sName);
        listGamePanel.Remove(sName);
        if (panel != null)
        {
            listAlertPanel.Remove(panel);
            ClosePanel(panel);
        }
    }

    public void DestroyPanel(string sName)
    {
        DestoryPanel(sName);
    }

    /// <summary>
    /// Removes a panel from every list, then lets it close itself; a panel whose own close calls
    /// back into UIFactory finds itself gone and nothing runs twice.
    /// </summary>
    void ClosePanel(MUIPanel panel)
    {
        if (panel == null) return;
        string sName = panel.ProfabName;
        if (sName != null)
        {
            MUIPanel registered;
            if (dicPanel.TryGetValue(sName, out registered) && registered == panel)
            {
                dicPanel.Remove(sName);
            }
        }
        listAlertPanel.Remove(panel);
        panel.DestoryPanel();
        if (panel != null && panel.gameObject != null)
        {
            UnityEngine.Object.Destroy(panel.gameObject);
        }
        if (sName != null)
        {
            NetEvent.CloseTeamInfoDelegate deleg;
            if (dicCloseDeleg.TryGetValue(sName, out deleg))
            {
                dicCloseDeleg.Remove(sName);
                if (deleg != null) deleg();
            }
        }
    }

    /// <summary>
    /// Closes every panel (logout); the float tips, wait bar and loading screen stay.
    /// </summary>
    public void DestroyAllPanel()
    {
        List<MUIPanel> list = new List<MUIPanel>(dicPanel.Values);
        list.AddRange(listAlertPanel);
        dicPanel.Clear();
        listAlertPanel.Clear();
        listGamePanel.Clear();
        dicEventDeleg.Clear();
        dicCloseDeleg.Clear();
        foreach (MUIPanel panel in list)
        {
            if (panel != null)
            {
                UnityEngine.Object.Destroy(panel.gameObject);
            }
        }
    }

    /// <summary>
    /// Creates the always-present panels: float tips and the float spawner. The wait bar and the
    /// loading screen are made hidden and shown on demand.
    /// </summary>
    public void InitBasePanel()
    {
        GetFloatTipPanel();
        GetFloatSpawPanel();
        GetWaitPanel();
        GetLoadingPanel();
    }

    /// <summary>
    /// Back to the main screen: game panels and alerts close, the frame shows and PanelGameMain
    /// opens (running the delegates queued for it).
    /// </summary>
    public void EnterMainUI()
    {
        CloseAllAlertPanel();
        CloseGamePanels();
        ShowGameFrame();
        InitPanel(PanelGameMain);
    }

    /// <summary>
    /// Queues deleg to run when the named panel opens next.
    /// </summary>
    public void AddEventDeleg(string sName, NetEvent.TipArrowDelegate deleg)
    {
        if (deleg == null) return;
        List<NetEvent.TipArrowDelegate> list;
        if (!dicEventDeleg.TryGetValue(sName, out list))
        {
            list = new List<NetEvent.TipArrowDelegate>();
            dicEventDeleg[sName] = list;
        }
        list.Add(deleg);
    }

    void RunEventDeleg(string sName)
    {
        List<NetEvent.TipArrowDelegate> list;
        if (!dicEventDeleg.TryGetValue(sName, out list)) return;
        dicEventDeleg.Remove(sName);
        foreach (NetEvent.TipArrowDelegate deleg in list)
        {
            deleg();
        }
    }

    /// <summary>
    /// True while the login cover (the account panel) is up, i.e. before entering the game.
    /// </summary>
    public bool IsInCover
    {
        get { return GetPanel(PanelAccount) != null; }
    }

    public void OnNetError()
    {
        foreach (MUIPanel panel in OpenPanels())
        {
            panel.OnNetError();
        }
    }

    public void UpdateReConnectInfo()
    {
        foreach (MUIPanel panel in OpenPanels())
        {
            panel.OnNetReConnect();
        }
    }

    /// <summary>
    /// Refreshes the player's money, level... on every open panel.
    /// </summary>
    public void UpdatePlayerUIInfo()
    {
        foreach (MUIPanel panel in OpenPanels())
        {
            panel.UpdatePlayerInfo();
        }
    }

    List<MUIPanel> OpenPanels()
    {
        List<MUIPanel> list = new List<MUIPanel>();
        foreach (MUIPanel panel in dicPanel.Values)
        {
            if (panel != null) list.Add(panel);
        }
        return list;
    }

    #endregion

    #region 主界面框架

    public MUIGameFramePanel GameFramePanel
    {
        get { return GetPanel(PanelGameFrame) as MUIGameFramePanel; }
    }

    public void ShowGameFrame()
    {
        MUIGameFramePanel frame = GameFramePanel;
        if (frame == null) return;
        MNGUITools.SetActive(frame.gameObject, true);
        frame.OnShow();
    }

    /// <summary>
    /// Hides (false) or shows again (true) the open game panels: a battle takes the screen while it
    /// plays, and a panel shown again asks for its list anew (OnEnable).
    /// </summary>
    public void ShowGamePanels(bool isShow)
    {
        foreach (string s in new List<string>(listGamePanel))
        {
            MUIPanel panel = GetPanel(s);
            if (panel != null) MNGUITools.SetActive(panel.gameObject, isShow);
        }
    }

    /// <summary>
    /// A battle is over: the open game panels and the pages shown inside them (an activity page of
    /// the activity list) take its result back, then its outcome (OnUpdateInfo after a win,
    /// BettleLost after a loss); false when none is open.
    /// </summary>
    public bool BackToFromPVEBettle(bool isWin)
    {
        bool any = false;
        foreach (string s in new List<string>(listGamePanel))
        {
            MUIPanel panel = GetPanel(s);
            if (panel == null) continue;
            any = true;
            foreach (MUIPanel page in panel.GetComponentsInChildren<MUIPanel>())
            {
                page.BackToFromPVEBettle();
                if (isWin) page.OnUpdateInfo();
                else page.BettleLost();
            }
        }
        return any;
    }

    public void ActiveGameFrame()
    {
        MUIGameFramePanel frame = GameFramePanel;
        if (frame != null) MNGUITools.SetActive(frame.gameObject, true);
    }

    public void DeActiveGameFrame()
    {
        MUIGameFramePanel frame = GameFramePanel;
        if (frame != null) MNGUITools.SetActive(frame.gameObject, false);
    }

    public void HiddenGameFrame()
    {
        DeActiveGameFrame();
    }

    #endregion

    #region 等待条 / 加载

    /// <summary>
    /// Global click lock: false while a request is out. The wait bar's backdrop blocks the UI.
    /// </summary>
    public bool EnableAllClick
    {
        get { return isEnableAllClick; }
        set { isEnableAllClick = value; }
    }

    GameObject GetWaitPanel()
    {
        if (goWaitPanel == null)
        {
            goWaitPanel = CreatPanel(PanelWait, null);
            MNGUITools.SetActive(goWaitPanel, false);
        }
        return goWaitPanel;
    }

    public void ShowWaitBar()
    {
        ShowWaitBar(string.Empty);
    }

    public void ShowWaitBar(string sTip)
    {
        ShowWaitBarBase(sTip, true, false, false, 0f);
    }

    /// <summary>
    /// A wait bar that HiddenWaitBar does not remove (update screen); it goes with the next
    /// ShowWaitBar/HiddenWaitBar(true) pair or when the panel it belongs to closes.
    /// </summary>
    public void ShowWaitAlwaysBar()
    {
        ShowWaitBarBase(string.Empty, true, true, false, 0f);
    }

    /// <summary>
    /// sTip is shown on the bar's label "LabelWait"; isShowBG shows the dark backdrop
    /// "SpriteBG"; isAlways keeps the bar until HiddenWaitBar(true); isKeepClick leaves clicks
    /// enabled; delay is not used (the bar shows at once).
    /// </summary>
    public void ShowWaitBarBase(string sTip, bool isShowBG, bool isAlways, bool isKeepClick, float delay)
    {
        GameObject go = GetWaitPanel();
        if (go == null) return;
        isWaitAlways = isAlways;
        SetChildLabel(go, "LabelWait", sTip);
        Transform bg = go.transform.Find("SpriteBG");
        if (bg != null) MNGUITools.SetActive(bg.gameObject, isShowBG);
        MNGUITools.SetActive(go, true);
        if (!isKeepClick)
        {
            EnableAllClick = false;
        }
    }

    public void HiddenWaitBar()
    {
        HiddenWaitBar(false);
    }

    /// <summary>
    /// Hides the wait bar and lifts the click lock; with isKeepClickLock the lock stays for the
    /// caller to lift after its follow-up (a reward float) ends.
    /// </summary>
    public void HiddenWaitBar(bool isKeepClickLock)
    {
        if (isWaitAlways && !isKeepClickLock)
        {
            return;
        }
        isWaitAlways = false;
        if (goWaitPanel != null)
        {
            MNGUITools.SetActive(goWaitPanel, false);
        }
        if (!isKeepClickLock)
        {
            EnableAllClick = true;
        }
    }

    GameObject GetLoadingPanel()
    {
        if (goLoadingPanel == null)
        {
            goLoadingPanel = CreatPanel(PanelLoading, null);
            MNGUITools.SetActive(goLoadingPanel, false);
        }
        return goLoadingPanel;
    }

    /// <summary>
    /// Shows the loading screen with sTitle; once its bar has run, deleg is called (the caller
    /// loads behind the screen and calls HiddenLoading when done).
    /// </summary>
    public void ShowLoading(string sTitle, string sTip, NetEvent.LoadPanelHiddenDelegate deleg)
    {
        GameObject go = GetLoadingPanel();
        loadingDeleg = deleg;
        if (go == null)
        {
            RunLoadingDeleg();
            return;
        }
        MNGUITools.SetActive(go, true);
        MLoadBar bar = go.GetComponent<MLoadBar>();
        if (bar == null)
        {
            RunLoadingDeleg();
            return;
        }
        bar.Reset();
        bar.LoadInfo = string.IsNullOrEmpty(sTip) ? sTitle : sTitle + "\n" + sTip;
        bar.loadDoneDelegate = RunLoadingDeleg;
        bar.StartUpdate = true;
    }

    void RunLoadingDeleg()
    {
        NetEvent.LoadPanelHiddenDelegate deleg = loadingDeleg;
        loadingDeleg = null;
        if (deleg != null)
        {
            deleg();
        }
    }

    public void HiddenLoading()
    {
        HiddenLoading(null);
    }

    /// <summary>
    /// Hides the loading screen; deleg runs after it is hidden.
    /// </summary>
    public void HiddenLoading(NetEvent.LoadPanelHiddenDelegate deleg)
    {
        if (goLoadingPanel != null)
        {
            MLoadBar bar = goLoadingPanel.GetComponent<MLoadBar>();
            if (bar != null)
            {
                bar.StartUpdate = false;
                bar.loadDoneDelegate = null;
            }
            MNGUITools.SetActive(goLoadingPanel, false);
        }
        loadingDeleg = null;
        if (deleg != null)
        {
            deleg();
        }
    }

    #endregion

    #region 飘字

    MUIFloatTipPanel GetFloatTipPanel()
    {
        if (floatTipPanel == null)
        {
            GameObject go = CreatPanel(PanelFloatTip, null);
            floatTipPanel = go != null ? go.GetComponent<MUIFloatTipPanel>() : null;
        }
        return floatTipPanel;
    }

    MUIFloatTipBettlePanel GetFloatSpawPanel()
    {
        if (floatSpawPanel == null)
        {
            GameObject go = CreatPanel(PanelFloatTipBettle, null);
            floatSpawPanel = go != null ? go.GetComponent<MUIFloatTipBettlePanel>() : null;
        }
        return floatSpawPanel;
    }

    public void FloatTip(string s)
    {
        FloatTip(s, false);
    }

    /// <summary>
    /// isKey true: s is a Txt key; false: literal text.
    /// </summary>
    public void FloatTip(string s, bool isKey)
    {
        string text = isKey ? Txt.GetString(s) : s;
        MUIFloatTipPanel panel = GetFloatTipPanel();
        if (panel != null)
        {
            panel.FloatTip(text);
        }
        else
        {
            MDebug.Log("FloatTip:" + text);
        }
    }

    public void FloatTipOk(string s)
    {
        FloatTipOk(s, false);
    }

    public void FloatTipOk(string s, bool isKey)
    {
        FloatTip(Txt.GetGreenTxt(isKey ? Txt.GetString(s) : s), false);
    }

    public void FloatTipError(string s)
    {
        FloatTipError(s, false);
    }

    public void FloatTipError(string s, bool isKey)
    {
        FloatTip(Txt.GetRedTxt(isKey ? Txt.GetString(s) : s), false);
    }

    /// <summary>
    /// Rising text in the middle of the screen.
    /// </summary>
    public void FloatTweenTxt(string s)
    {
        FloatObj(null, s, FloatText);
    }

    public void FloatTweenTxt(object o)
    {
        FloatTweenTxt(o == null ? string.Empty : o.ToString());
    }

    /// <summary>
    /// Several rising texts, one after another.
    /// </summary>
    public void FloatTweenArrayTxt(string[] texts)
    {
        if (texts == null) return;
        MUIFloatTipBettlePanel panel = GetFloatSpawPanel();
        if (panel == null) return;
        panel.FloatArrayObj(null, CameraUINormal, texts, FloatText, 0, 0.3f, 0f);
    }

    /// <summary>
    /// A text picture from the atlas (e.g. "txt_xilian_ok") popping up.
    /// </summary>
    public void FloatSpriteTxt(string sSpriteName)
    {
        FloatObj(null, sSpriteName, FloatBigTip);
    }

    public void FloatItemNeed(int idItem, int nums)
    {
        FloatItemNeed(idItem, nums, null, null);
    }

    /// <summary>
    /// The item's icon and the signed count float up over goTarget (screen centre when null);
    /// completed runs when it has faded.
    /// </summary>
    public void FloatItemNeed(int idItem, int nums, EventDelegate.Callback completed, GameObject goTarget)
    {
        MItemNeedInfo info = new MItemNeedInfo();
        info.IdItem = idItem;
        // Currencies (ids of up to five digits) use atlas sprites, items use icon textures.
        info.IsItemBase = !ItemBaseInfo.IsGoldItem(idItem);
        info.NumsStr = GetSignedNums(nums);
        info.FloatCompleted = completed;
        FloatObj(goTarget, info, FloatItemNeedName);
    }

    /// <summary>
    /// Same with an atlas sprite instead of an item id.
    /// </summary>
    public void FloatItemNeed(string sSpriteName, int nums, EventDelegate.Callback completed, GameObject goTarget)
    {
        MItemNeedInfo info = new MItemNeedInfo();
        info.SpriteName = sSpriteName;
        info.IsItemBase = false;
        info.NumsStr = GetSignedNums(nums);
        info.FloatCompleted = completed;
        FloatObj(goTarget, info, FloatItemNeedName);
    }

    static string GetSignedNums(int nums)
    {
        return nums > 0 ? "+" + nums : nums.ToString();
    }

    /// <summary>
    /// Floats the change of the team's attack power since the last call, after delay seconds.
    /// The first call only records the value.
    /// </summary>
    public void FloatAtkNums(float delay)
    {
        if (MDBFactory.Instance == null || MDBFactory.Instance.TeamList == null) return;
        long atk = MDBFactory.Instance.TeamList.AtkNums;
        long diff = lastAtkNums < 0 ? 0 : atk - lastAtkNums;
        lastAtkNums = atk;
        if (diff == 0) return;
        MUIFloatTipBettlePanel panel = GetFloatSpawPanel();
        if (panel == null) return;
        panel.FloatObj(null, CameraUINormal, diff.ToString(), FloatAtkAddTip, 0, delay);
    }

    GameObject FloatObj(GameObject goTarget, object objInfo, string sFloatProfab)
    {
        MUIFloatTipBettlePanel panel = GetFloatSpawPanel();
        if (panel == null) return null;
        return panel.FloatObj(goTarget, CameraUINormal, objInfo, sFloatProfab);
    }

    /// <summary>
    /// True (and a tip) when the player's VIP level is below vipNeed.
    /// </summary>
    public bool FloatTipVipNeed(int vipNeed)
    {
        if (MDBFactory.Instance.VipLevel < vipNeed)
        {
            FloatTipError(Txt.GetVipNotEnoughTip(vipNeed), false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The function is not open yet: tells the level it opens at (the callers pass the level they checked).
    /// </summary>
    public void TipFunctionDiable(int levelMin)
    {
        FloatTipError(Txt.GetLevelLimitError(levelMin), false);
    }

    public void TipBuyOk()
    {
        FloatTipOk("BuyOk", true);
    }

    /// <summary>
    /// A configured number by index (the level a function opens at, a fixed price...), read from
    /// the text table key "LevelActive" + index; 0 when not configured.
    /// </summary>
    public int GetLevelActive(int index)
    {
        int value;
        return int.TryParse(Txt.GetString("LevelActive" + index), out value) ? value : 0;
    }

    /// <summary>
    /// True when the player has nums of itemId (gold 9999, money 8888, bag items by id);
    /// otherwise a tip. Stamina (4444) is left to the server.
    /// </summary>
    public bool IsEnoughNeed(int itemId, int nums)
    {
        long have;
        switch (itemId)
        {
            case ItemBaseInfo.IDGold:
                have = MDBFactory.Instance.PlayerInfo.Gold;
                break;
            case ItemBaseInfo.IDMoney:
                have = MDBFactory.Instance.PlayerInfo.Money;
                break;
            case ItemBaseInfo.IDTiLi:
                return true;
            default:
                have = MDBFactory.Instance.GetItemNumsBag(itemId);
                break;
        }
        if (have >= nums)
        {
            return true;
        }
        FloatTipError(ItemBaseInfo.GetItemName(itemId) + Txt.GetString("NotEnough"), false);
        return false;
    }

    public void FunctionNull()
    {
        FloatTip("NullFunction", true);
    }

    #endregion

    #region 提示框

    MUIPanelAlertConfim CreatAlert()
    {
        GameObject go = CreatPanel(PanelAlertConfirm, null);
        if (go == null) return null;
        MUIPanelAlertConfim alert = go.GetComponent<MUIPanelAlertConfim>();
        if (alert != null)
        {
            listAlertPanel.Add(alert);
        }
        return alert;
    }

    public void AlertInfo(string sTitle, string sInfo)
    {
        AlertInfo(sTitle, sInfo, null, null);
    }

    /// <summary>
    /// A message with one button; deleg runs when it is pressed.
    /// </summary>
    public void AlertInfo(string sTitle, string sInfo, string sOK, NetEvent.AlertConfirmDelegate deleg)
    {
        MUIPanelAlertConfim alert = AlertConfirmInfoLK(sTitle, sInfo, sOK, null, deleg, null);
        if (alert != null)
        {
            alert.DisableCancle();
        }
    }

    public void AlertConfirmInfo(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg)
    {
        AlertConfirmInfoLK(sTitle, sInfo, sOK, sCancel, okDeleg, null);
    }

    public void AlertConfirmInfo(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg, NetEvent.AlertConfirmDelegate cancelDeleg)
    {
        AlertConfirmInfoLK(sTitle, sInfo, sOK, sCancel, okDeleg, cancelDeleg);
    }

    /// <summary>
    /// OK / cancel box; each button closes it and runs its delegate. Returned so the caller can
    /// take the cancel button away.
    /// </summary>
    public MUIPanelAlertConfim AlertConfirmInfoLK(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg, NetEvent.AlertConfirmDelegate cancelDeleg)
    {
        MUIPanelAlertConfim alert = CreatAlert();
        if (alert == null) return null;
        alert.SetInfo(sTitle, sInfo, sOK, sCancel, okDeleg, cancelDeleg);
        return alert;
    }

    public void AlertQuitConfirmInfo(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg)
    {
        AlertConfirmInfoLK(sTitle, sInfo, sOK, sCancel, okDeleg, null);
    }

    /// <summary>
    /// Two-way choice (guest / Facebook login): both buttons run a delegate.
    /// </summary>
    public void AlertConfirmForSelderio(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg, NetEvent.AlertConfirmDelegate cancelDeleg)
    {
        AlertConfirmInfoLK(sTitle, sInfo, sOK, sCancel, okDeleg, cancelDeleg);
    }

    /// <summary>
    /// A menu of buttons; item i runs handlers[i] and closes the menu.
    /// </summary>
    public void AlertMenuPanel(string sTitle, string sDesc, string[] items, NetEvent.AlertMenuDelegate[] handlers)
    {
        GameObject go = CreatPanel(PanelAlertMenu, null);
        if (go == null) return;
        MUIAlertMenuPanel menu = go.GetComponent<MUIAlertMenuPanel>();
        if (menu == null) return;
        listAlertPanel.Add(menu);
        if (menu.lableTitle != null) menu.lableTitle.text = sTitle;
        if (menu.lableDesc != null) menu.lableDesc.text = sDesc;
        List<object> list = new List<object>();
        for (int i = 0; i < items.Length; i++)
        {
            MAlertMenuInfo info = new MAlertMenuInfo();
            info.sMenuTitle = items[i];
            info.MenuDelegate = handlers != null && i < handlers.Length ? handlers[i] : null;
            list.Add(info);
        }
        menu.MenuList = list;
    }

    /// <summary>
    /// Spending gold: title, what it buys, a tip, the button text and the price.
    /// </summary>
    public void AlertGoldUse(string sTitle, string sUseTitle, string sUseTip, string sConfirm, int price, NetEvent.AlertConfirmDelegate deleg)
    {
        GameObject go = CreatPanel(PanelGoldUse, null);
        if (go == null) return;
        MUIGoldUsePanel panel = go.GetComponent<MUIGoldUsePanel>();
        if (panel == null) return;
        listAlertPanel.Add(panel);
        SetLabel(panel.lableTitle, sTitle);
        SetLabel(panel.lableUseTitle, sUseTitle);
        SetLabel(panel.lableUseTip, sUseTip);
        SetLabel(panel.lableConfirm, string.IsNullOrEmpty(sConfirm) ? Txt.GetString("Confirm") : sConfirm);
        if (panel.GoldNeed != null)
        {
            panel.GoldNeed.Nums = price;
        }
        panel.confirmDelegate = deleg;
    }

    public void AlertVIPBuyTimes(string sTip, int price, NetEvent.AlertConfirmDelegate deleg, int timesLeft)
    {
        AlertVIPBuyTimes(sTip, price, deleg, timesLeft, true);
    }

    /// <summary>
    /// Buying more attempts for gold; isShowTimes adds the attempts that can still be bought.
    /// </summary>
    public void AlertVIPBuyTimes(string sTip, int price, NetEvent.AlertConfirmDelegate deleg, int timesLeft, bool isShowTimes)
    {
        string sUseTip = isShowTimes ? Txt.GetString("VIPClean7") + Txt.GetGreenTxt(timesLeft.ToString()) : string.Empty;
        AlertGoldUse(Txt.GetString("VIPClean0"), sTip, sUseTip, string.Empty, price, deleg);
    }

    /// <summary>
    /// Payment succeeded: the gold received.
    /// </summary>
    public void AlertPaySuccel(int gold)
    {
        GameObject go = CreatPanel(PanelPaySuccel, null);
        if (go == null) return;
        MUIPaySuccel panel = go.GetComponent<MUIPaySuccel>();
        if (panel == null) return;
        listAlertPanel.Add(panel);
        panel.SetText(Txt.GetString("PayTip6"), Txt.GetString("PayTip7"), null);
        SetLabel(panel.lableGoldNums, gold.ToString());
    }

    public void ShowTextInfo(string sTitle, string sText)
    {
        GameObject go = InitPanel(PanelTextInfo);
        if (go == null) return;
        MUITextInfoPanel panel = go.GetComponent<MUITextInfoPanel>();
        if (panel == null) return;
        SetLabel(panel.lableTitle, sTitle);
        panel.Desc = sText;
    }

    /// <summary>
    /// The tutorial's tip (one at a time): sFucntion and the step's text; deleg runs after the
    /// tip is confirmed.
    /// </summary>
    public void ShowNewFucntionTip(string sFucntion, string sDesc, NetEvent.TipArrowDelegate deleg)
    {
        GameObject go = InitPanel(PanelNewFucntionTip);
        if (go == null) return;
        go.GetComponent<UINewFucntionTip>().ShowTip(sFucntion, string.Empty, sDesc, deleg);
    }

    static void SetLabel(UILabel label, string s)
    {
        if (label != null) label.text = s ?? string.Empty;
    }

    static void SetChildLabel(GameObject go, string sChild, string s)
    {
        Transform t = go.transform.Find(sChild);
        if (t == null) return;
        SetLabel(t.GetComponent<UILabel>(), s);
    }

    #endregion

    #region 功能面板

    /// <summary>
    /// Item details; sButton, when given, names the action button.
    /// </summary>
    public void ShowItemInfoPanel(ItemBaseInfo item)
    {
        ShowItemInfoPanel(item, null);
    }

    public void ShowItemInfoPanel(ItemBaseInfo item, string sButton)
    {
        if (item == null) return;
        ShowGameAlertPanel("PanelItemInfo");
    }

    /// <summary>
    /// Where an item can be obtained.
    /// </summary>
    public void ShowItemGetInfo(int idItem)
    {
        ShowGameAlertPanel("PanelItemGetInfo");
    }

    public void ShowItemDetailInfo(int idItem)
    {
        ShowItemInfoPanel(MDBFactory.Instance.GetItemBase(idItem));
    }

    /// <summary>
    /// The count of a tool-shop item to buy: the input alert hands the typed count to the shop's
    /// BuyRequest.
    /// </summary>
    public void ShowItemBuyNumsPanel(int idItem)
    {
        MUIShopToolsList shop = UnityEngine.Object.FindObjectOfType<MUIShopToolsList>();
        ShowItemNumsPanel("PanelItemBuyNums", idItem, shop == null ? null : (NetEvent.AlertInputDelegate)(text => shop.BuyRequest(idItem, int.Parse(text))));
    }

    /// <summary>
    /// The count of a bag item held twice or more to use: the input alert sends the typed count
    /// (the server refuses more than are held) and the bag redraws from the reply.
    /// </summary>
    public void ShowItemUseNumsPanel(int idItem)
    {
        MUIBagToolsList bag = UnityEngine.Object.FindObjectOfType<MUIBagToolsList>();
        ShowItemNumsPanel("PanelItemUseNums", idItem, bag == null ? null : (NetEvent.AlertInputDelegate)(text =>
            MSocketService.Instance.SendItemUseRequest(idItem, int.Parse(text), res => bag.UpdateItemInfo())));
    }

    void ShowItemNumsPanel(string sName, int idItem, NetEvent.AlertInputDelegate deleg)
    {
        ShowGameAlertPanel(sName);
        MUIAlertInputPanel panel = GetPanel(sName) as MUIAlertInputPanel;
        if (panel == null || deleg == null) return;
        panel.lableTitle.text = ItemBaseInfo.GetItemName(idItem);
        panel.InputDeleg = deleg;
    }

    /// <summary>
    /// Shows the recruited heroes one after another, with the price of recruiting again by the same
    /// buy type; the panel's continue button runs continueRecruit.
    /// </summary>
    public void ShowXiakeView(int[] idXiaKe, GameEvent.ContinueRecruit continueRecruit, int idBuyType)
    {
        GameObject go = InitPanel("PanelRoleView");
        if (go == null) return;
        MUIRoleViewPanel panel = go.GetComponent<MUIRoleViewPanel>();
        if (panel != null)
        {
            panel.continueRecruit = continueRecruit;
            panel.UpdatePrice(idBuyType);
            ShowXiakeInTurn(panel, idXiaKe, 0);
        }
    }

    /// <summary>
    /// Shows hero i of the list; the panel's next button shows the one after it (the last has none).
    /// </summary>
    void ShowXiakeInTurn(MUIRoleViewPanel panel, int[] idXiaKe, int i)
    {
        if (idXiaKe == null || i >= idXiaKe.Length) return;
        panel.ResetScene();
        MNGUITools.SetActive(panel.buttonNext, i < idXiaKe.Length - 1);
        panel.Play(idXiaKe[i], () => ShowXiakeInTurn(panel, idXiaKe, i + 1), true);
    }

    /// <summary>
    /// The activity list opened on the page sMenu.
    /// </summary>
    public void ShowAdvanceUI(string sMenu)
    {
        MUIAdvanceListPanel.sMenuDefault = sMenu;
        ShowGamePanel("PanelAdvanceList");
    }

    public void ShowGameNotice()
    {
        InitPanel("PanelGameNotice");
    }

    public void ShowHunYuShopPanel()
    {
        ShowGamePanel("PanelShopHunYu");
    }

    /// <summary>
    /// Where the pay list was opened from; MUIPayListPanel reads it when it starts.
    /// </summary>
    public int FromWindowType
    {
        get { return iFromWindowType; }
    }

    public void InitPayListPanel(int fromWindowType)
    {
        iFromWindowType = fromWindowType;
        InitPanel("PanelPayList");
    }

    public void BagMaxAddRequest(int bagId)
    {
        BagMaxAddRequest(bagId, null);
    }

    /// <summary>
    /// Asks the server to enlarge bag bagId; on the reply the panels refresh and deleg runs.
    /// </summary>
    public void BagMaxAddRequest(int bagId, NetEvent.BagMaxAddDelegate deleg)
    {
        ProtoGameRequest.BagMaxAddRequest request = new ProtoGameRequest.BagMaxAddRequest();
        request.BagID = bagId;
        request.ProtoCMD = CommandID.BagMaxAddRequest;
        ShowWaitBar();
        MSocketService.Instance.SendProBuf(request, delegate (MPacketRespon res)
        {
            HiddenWaitBar();
            FloatTipOk("BagMaxAdd", true);
            foreach (MUIPanel panel in OpenPanels())
            {
                panel.OnBagMaxNumsUpdate();
            }
            if (deleg != null)
            {
                deleg();
            }
        });
    }

    /// <summary>
    /// The intro pictures of a new character; animationOK runs after the last one.
    /// </summary>
    public void StartAnimation(NetEvent.UIEventDelegate animationOK)
    {
        GameObject go = InitPanel("PanelStartAnimation");
        MUIStartAnimationPanel panel = go != null ? go.GetComponent<MUIStartAnimationPanel>() : null;
        if (panel == null)
        {
            // Without the intro the game goes straight on.
            if (animationOK != null) animationOK();
            return;
        }
        panel.AnimationOK = animationOK;
    }

    /// <summary>
    /// Challenges the couple of playerID1 and playerID2 (the couples list): the marriage fight.
    /// </summary>
    public void StartFight(long coupleID, string sInfo, int fightType, long playerID1, string name1, long playerID2, string name2)
    {
        SendMarryFight(playerID1, playerID2, name1 + " & " + name2);
    }

    /// <summary>
    /// Fights playerID for the side of couple xiaLvID the player sets out to take (QiangQin).
    /// </summary>
    public void StartFightZXL(long xiaLvID, long playerID, string name)
    {
        SendMarryFight(xiaLvID, playerID, name);
    }

    /// <summary>
    /// The marriage fight (1147): the server decides it, and its result is played as a battle that
    /// goes back to the open panels.
    /// </summary>
    private void SendMarryFight(long hostPlayerID, long otherPlayerID, string sTarget)
    {
        MarryEnterFightRequest req = new MarryEnterFightRequest();
        req.HostPlayerID = hostPlayerID;
        req.OtherPlayerID = otherPlayerID;
        req.ProtoCMD = CommandID.MarryEnterFightRequest;
        MSocketService.Instance.SendProBuf(req, pInfo =>
        {
            HiddenWaitBar();
            PveStageResult[] result = pInfo.ProtoRespon.PveResultInfo;
            if (result == null || result.Length == 0) return;
            MStageBettleInfo bettleInfo = new MStageBettleInfo();
            bettleInfo.ResultServer = result[0];
            bettleInfo.BattleDataInfo = result[0].BattleDataInfo;
            bettleInfo.IsWin = result[0].IsWin;
            bettleInfo.TargetPlayerName = sTarget;
            MDBFactory.Instance.StageBettleInfo = bettleInfo;
            MDBFactory.Instance.InitBettle(MDBFactory.Instance.StartBettle, sTarget, string.Empty);
        });
    }

    #endregion

    #region 静态工具

    /// <summary>
    /// The click dispatch of every HandleClick: was go the object named sName?
    /// </summary>
    public static bool IsClick(GameObject go, string sName)
    {
        return go != null && go.name == sName;
    }

    /// <summary>
    /// The data object of the list button that was clicked (MBTListItem.ObjInfo).
    /// </summary>
    public static T GetMBTListObj<T>(GameObject go)
    {
        if (go == null) return default(T);
        MBTListItem item = go.GetComponent<MBTListItem>();
        if (item == null)
        {
            item = NGUITools.FindInParents<MBTListItem>(go);
        }
        if (item != null && item.ObjInfo is T)
        {
            return (T)item.ObjInfo;
        }
        return default(T);
    }

    public static bool CheckInputIsNull(UIInput input)
    {
        if (input == null || string.IsNullOrEmpty(input.value) || input.value.Trim().Length <= 0)
        {
            if (Instance != null)
            {
                Instance.FloatTipError("InputNull", true);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Item ids are seven digits whose first digit is the kind (1 hero, 2 hero fragment, 3 equip,
    /// 4 equip fragment, 5 treasure, 6 treasure fragment, 7 bag item, 8 gift); shorter ids are
    /// currencies.
    /// </summary>
    public static UIPropties.ItemIDType GetIDType(int id)
    {
        if (id < 1000000)
        {
            return UIPropties.ItemIDType.Custom;
        }
        switch (id / 1000000)
        {
            case 1: return UIPropties.ItemIDType.XiaKe;
            case 2: return UIPropties.ItemIDType.XiaKeSuiPian;
            case 3: return UIPropties.ItemIDType.Equip;
            case 4: return UIPropties.ItemIDType.EquipSuiPian;
            case 5: return UIPropties.ItemIDType.BaoWu;
            case 6: return UIPropties.ItemIDType.BaoWuSuiPian;
            case 7: return UIPropties.ItemIDType.ItemBag;
            case 8: return UIPropties.ItemIDType.ItemLiPin;
            default: return UIPropties.ItemIDType.Custom;
        }
    }

    public static string GetBagName(int bagId)
    {
        return Txt.GetString("BagName" + bagId);
    }

    /// <summary>
    /// Icon textures loaded per panel name; DestoryIcon drops a panel's set when it closes.
    /// </summary>
    private static Dictionary<string, Dictionary<string, Texture>> dicIcon = new Dictionary<string, Dictionary<string, Texture>>();

    static Texture LoadIcon(string sPanel, string path)
    {
        if (sPanel == null) sPanel = string.Empty;
        Dictionary<string, Texture> icons;
        if (!dicIcon.TryGetValue(sPanel, out icons))
        {
            icons = new Dictionary<string, Texture>();
            dicIcon[sPanel] = icons;
        }
        Texture tex;
        if (!icons.TryGetValue(path, out tex))
        {
            tex = MResFactory.loadRes(path, sPanel, MResFactory.AssetExt.png) as Texture;
            icons[path] = tex;
        }
        return tex;
    }

    /// <summary>
    /// The icon texture of an item id ("Textures/Icon/&lt;kind&gt;/&lt;id&gt;"); null when there is none.
    /// </summary>
    public Texture GetIcon(string sPanel, int id, UIPropties.ItemIDType type)
    {
        return LoadIcon(sPanel, "Textures/Icon/" + type + "/" + id);
    }

    public void DestoryIcon(string sPanel)
    {
        if (sPanel != null)
        {
            dicIcon.Remove(sPanel);
        }
    }

    public static void SetIconTex(string sPanel, int id, UITexture tex)
    {
        if (tex == null) return;
        tex.mainTexture = LoadIcon(sPanel, "Textures/Icon/" + GetIDType(id) + "/" + id);
    }

    public static void SetChaptIcon(string sPanel, int id, UITexture tex)
    {
        if (tex == null) return;
        tex.mainTexture = LoadIcon(sPanel, "Textures/Chapt/" + id);
    }

    /// <summary>
    /// Atlases are not loaded per object on this platform, so there is nothing to release.
    /// </summary>
    public static void ClearSpriteUIAtlas(GameObject go)
    {
    }

    /// <summary>
    /// Pops go in from zero scale to full size over duration.
    /// </summary>
    public static void AddTweenBounceInScale(GameObject go, float duration)
    {
        if (go == null) return;
        ClearTweenScale(go);
        go.transform.localScale = Vector3.zero;
        TweenScale ts = TweenScale.Begin(go, duration, Vector3.one);
        ts.method = UITweener.Method.EaseOut;
    }

    /// <summary>
    /// Blinks go by fading its alpha down and back, again and again.
    /// </summary>
    public static void AddTweenFlash(GameObject go)
    {
        if (go == null) return;
        ClearTweenAlpha(go);
        TweenAlpha ta = TweenAlpha.Begin(go, 0.5f, 0.3f);
        ta.from = 1f;
        ta.style = UITweener.Style.PingPong;
    }

    public static void ClearAllTween(GameObject go)
    {
        ClearTween<UITweener>(go);
    }

    public static void ClearTweenAlpha(GameObject go)
    {
        ClearTween<TweenAlpha>(go);
    }

    public static void ClearTweenScale(GameObject go)
    {
        ClearTween<TweenScale>(go);
    }

    static void ClearTween<T>(GameObject go) where T : UITweener
    {
        if (go == null) return;
        T tw = go.GetComponent<T>();
        while (tw != null)
        {
            UnityEngine.Object.DestroyImmediate(tw);
            tw = go.GetComponent<T>();
        }
    }

    /// <summary>
    /// The light of a 3D model view is switched on.
    /// </summary>
    public static void SetViewLight(Light light)
    {
        if (light != null)
        {
            light.enabled = true;
        }
    }

    public static void PrintArray<T>(T[] values)
    {
        MDebug.Log(values == null ? "null" : string.Join(",", values));
    }

    #endregion

    #region 界面导航

    public static void ShowPanelXiaKeBag()
    {
        Instance.ShowGamePanel("PanelRoleList");
    }

    public static void ShowPanelEquipBag()
    {
        Instance.ShowGamePanel("PanelEquipList");
    }

    public static void ShowPanelBaoWuBag()
    {
        Instance.ShowGamePanel("PanelBaoWuList");
    }

    public static void ShowPanelSoulBag()
    {
        Instance.ShowGamePanel("PanelSoulList");
    }

    public static void ShowPanelSoulGet()
    {
        Instance.ShowGamePanel("PanelSoulGet");
    }

    public static void ShowPanelPet()
    {
        Instance.ShowGamePanel("PanelPet");
    }

    public static void ShowPanelFashion()
    {
        Instance.ShowGamePanel("PanelFashion");
    }

    public static void ShowPanelRoleList()
    {
        Instance.ShowGamePanel("PanelRoleList");
    }

    /// <summary>
    /// Dismantling (hero souls back into jade).
    /// </summary>
    public static void ShowPanelDestory()
    {
        Instance.ShowGamePanel("PanelDestory");
    }

    public static void ShowPanelImageXiakeSample()
    {
        ShowPanelImageLook("0_0");
    }

    /// <summary>
    /// The collection book; sPage is "tab_page".
    /// </summary>
    public static void ShowPanelImageLook(string sPage)
    {
        MDBFactory.Instance.ImageLookStageTemp = sPage;
        Instance.ShowGamePanel("PanelImageLook");
    }

    public static void ShowPanelXiaKeInfo(XiaKeBaseInfo info)
    {
        if (info == null) return;
        Instance.ShowGameAlertPanel("PanelAllRoleInfo");
    }

    public static void ShowPanelEquipInfo(EquipInfo info)
    {
        if (info == null) return;
        Instance.ShowGameAlertPanel("PanelEquipInfo");
    }

    public static void ShowPanelBaoWuInfo(BaoWuInfo info)
    {
        if (info == null) return;
        Instance.ShowGameAlertPanel("PanelBaoWuInfo");
    }

    /// <summary>
    /// Another player's team; the game frame is hidden meanwhile and closeDeleg runs when the
    /// view closes.
    /// </summary>
    public static void ShowPanelViewPlay(string sPlayerName, NetEvent.CloseTeamInfoDelegate closeDeleg)
    {
        Instance.HiddenGameFrame();
        const string sName = "PanelPlayerTeamInfo";
        Instance.dicCloseDeleg[sName] = closeDeleg;
        Instance.InitPanel(sName);
    }

    public static void ShowPanelPlayerDetail(HeadIconInfo info, NetEvent.CloseTeamInfoDelegate closeDeleg)
    {
        MUIPlayerDetailPanel.ShowUINew(info, closeDeleg);
    }

    #endregion
}

/*
 * Runs character creation. Choosing a sex, or pressing random, sets IsUpdate. The next Update
 * clears the preview, resets RoleAvatarID and calls Game.CreateRole, which calls CreatePlayerOk
 * back by name. That callback shows the model, asks the server for a name for the current Sex and
 * plays a voice clip. CreatPlayer checks the typed name and posts doCreatPlayer; on success the
 * role id and name are saved and MUserService.PlayerLogin continues.
 */
using UnityEngine;

public class MUICreatPlayerPanel : MUIPanel
{
    public GameObject goClose;
	
    string RoleName = string.Empty;
    /// <summary>
    /// A static flag set once a role is created; nothing here clears it.
    /// </summary>
    public static bool IsCreatPlayer = false;
    /// <summary>
    /// The role built until OnSelected picks one for the chosen sex.
    /// </summary>
    int RoleID = 1000001;
    public int[] RoleAvatarID;
    public MUIObjectView objectView;
    byte Sex = 0;
    bool IsUpdate = false;

    public override void Start()
    {
        base.Start();
        if (MSysUpdate.IsUseSdk)
        {
            MNGUITools.DeActiveObject(goClose);
        }
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "CreatPlayer"))
        {
            CreatPlayer();
        }
        else if (UIFactory.IsClick(go, "BTRandom"))
        {
            IsUpdate = true;
        }
        else if (UIFactory.IsClick(go, "BTRandomName"))
        {
            RequestName();
        }
    }

    public override void HandleCloseButton()
    {

        // Reopens the account panel before the base close logic runs.
        UIFactory.Instance.InitPanel("PanelAccount", false);
        base.HandleCloseButton();
    }

    void RequestName()
    {
        UIFactory.Instance.HiddenWaitBar();
        MHttpInfo httpInfo = MHttpInfo.GetJsonInfo(this, MUrl.MainIP + "doGetName");
        httpInfo.DealEvent = new NetEvent.HttpDealDelegate(OnDealGetName);
        httpInfo.AddUserAccount();
        httpInfo.AddField("sex", Sex);
        httpInfo.SendRequest();
    }

    void OnDealGetName(MBinaryReader br)
    {
        string name = br.GetJsonStr("name");
        inputName.value = name;
        DealFinish();
        UIFactory.Instance.HiddenWaitBar();
    }
	
	public UIInput inputName;
    public void CreatPlayer()
    {
        string sName = inputName.value;
        // An empty input stops here. Otherwise MNGUITools.isLegalNumber must accept the name, or
        // the "CreatPlayer0" error tip appears and nothing is sent.
        if (!UIFactory.CheckInputIsNull(inputName))
        {
            if (!MNGUITools.isLegalNumber(sName))
            {
                UIFactory.Instance.FloatTipError("CreatPlayer0", true);
                return;
            }
            RequestCreatPlayer();
        }
    }

    void RequestCreatPlayer()
    {
        MHttpInfo httpInfo = MHttpInfo.GetJsonInfo(this, MUrl.MainIP + "doCreatPlayer");
        httpInfo.DealEvent = new NetEvent.HttpDealDelegate(OnDealCreatPlayer);
        httpInfo.AddUserAccount();
        httpInfo.AddServerID();
        // The trimmed name is kept in RoleName, so OnDealCreatPlayer saves exactly what was sent.
        RoleName = inputName.value.Trim();
        httpInfo.AddField("sex", Sex);
        httpInfo.AddField("name", RoleName);
        // Only entries 1 to 3 of RoleAvatarID are sent. Update allocates it with length 4, so it
        // must be filled before this call.
        httpInfo.AddField("headId", RoleAvatarID[1]);
        httpInfo.AddField("faceId", RoleAvatarID[2]);
        httpInfo.AddField("clothId", RoleAvatarID[3]);
        httpInfo.AddDeviceInfo();
        httpInfo.SendRequest();
    }
    
    void OnDealCreatPlayer(MBinaryReader br)
    {
        IsCreatPlayer = true;
        UIFactory.Instance.FloatTip(inputName.value, false);
        UIFactory.Instance.FloatTipOk(br.GetRetMsg(), false);
        UserConfig.RoleID = br.GetJsonInt("playerId");
        MDebug.Log("PlayerID:" + UserConfig.RoleID);
        UserConfig.RoleName = RoleName;
        UserConfig.CleanLearnSpec();

        UserConfig.SaveAccountInfo();
        DealFinish();
        MUserService.Instance.PlayerLogin();
    }

    public void ShowLoad()
    {
        UIFactory.Instance.FloatTip("ShowLoad", false);
    }

    public void HiddenLoad()
    {
        UIFactory.Instance.FloatTip("HiddenLoad", false);
    }

    public void OnSelected(object obj)
    {
        MSelectItem msi = obj as MSelectItem;
        // obj must be an MSelectItem. An item named "Sex0" gives 0 and any other name gives 1,
        // which then picks 1001007 or 1001014.
        Sex = msi.name.Equals("Sex0") ? (byte)0 : (byte)1;
        RoleID = (Sex == 0) ? 1001007 : 1001014;
        MDebug.Log("RoleID:" + RoleID);
        IsUpdate = true;
    }



    void Update()
    {
        if (IsUpdate)
        {
            IsUpdate = false;
            UIFactory.Instance.ShowWaitBar();
            RoleAvatarID = null;
            RoleAvatarID = new int[4];
            objectView.Clear();
            Game.Instance.CreateRole(RoleID, this.gameObject, "CreatePlayerOk", 0.0002f, "PanelCreatPlayer");
           
        }
    }

    public void CreatePlayerOk(GameObject goAvatar)
    {
		MDebug.Log("CreatePlayerOk/////////////////////////");
        objectView.ShowObj(goAvatar, true);
        RequestName();
        if (Sex == 0)
        {
            PublicAudioPlayer.PlaySound("create_m");
        }
        else
        {
            PublicAudioPlayer.PlaySound("create_w");
        }
    }
}

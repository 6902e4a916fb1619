/*
 * Runs the account login screen. OnEnable fills the fields from UserConfig and shows the guest
 * button only when no user name is stored. Manual login, guest registration through doQuickReg,
 * and the external login all hand off to MUserService. A successful login closes the panel and
 * opens the server list through LoginCompleted.
 */
using UnityEngine;

public class MUILoginPanel : MUIPanel
{
	public string muser = string.Empty;
	public string mPaw = string.Empty;
    public UIInput inputUser;
    public UIInput inputPwd;
	
	
	public GameObject BTGuestLogin;
	public UILabel BTGuestLoginName;
	
	
	
	public GameObject ObjDorvafen;
	public GameObject ObjFaceBook;
	
	public GameObject BTRegistQuick;
	public GameObject BTFindPassWord;

    void OnEnable()
    {
        inputUser.value = UserConfig.UserName;
        inputPwd.value = UserConfig.UserPwd;
        // Instance stays null until this panel has been enabled once.
        mMUILoginPanel = this;
		
		
		MNGUITools.SetActive(BTGuestLogin, true);
		BTGuestLoginName.text = Txt.GetString("Register2");
		MNGUITools.SetActive(ObjDorvafen, false);
		MNGUITools.SetActive(ObjFaceBook, true);
		MNGUITools.SetActive(BTRegistQuick, true);
		
		// Replaces the unconditional true above, so the guest button shows only when
		// UserConfig.UserName is empty.
		MNGUITools.SetActive(BTGuestLogin, UserConfig.UserName == string.Empty);
		
		BTGuestLogin.transform.localPosition = new Vector3(0,190,0);
		ObjFaceBook.transform.localPosition = new Vector3(0, 75, 0);
    }

    public void OnSelected(MSelectItem msi)
    {
        Debug.Log(msi.name);
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTLogin"))
        {
            string sInputUser = inputUser.value.Trim();
            // Both fields must pass CheckInputIsNull, and the trimmed values are what get sent.
            string sInputPwd = inputPwd.value.Trim(); if (!UIFactory.CheckInputIsNull(inputUser) && !UIFactory.CheckInputIsNull(inputPwd))
            {
                MUserService.Instance.UserLogin(sInputUser, sInputPwd, new NetEvent.LoginCompletedDelegate(LoginCompleted));
            }
        }
        else if (UIFactory.IsClick(go, "BTRegist"))
        {
            UIFactory.Instance.InitPanel("PanelRegister", false);
            MTools.DestoryObj(this.gameObject);
           
        }
		else if (UIFactory.IsClick(go, "BTRegistQuick"))
		{
			// GuestLogin and FaceBookLogin are passed as the alert's two actions.
			UIFactory.Instance.AlertConfirmForSelderio(Txt.GetString("Register2"),Txt.GetString("RegisterInfo2"),Txt.GetString("Confirm"),Txt.GetString("Register5"),GuestLogin,FaceBookLogin);
		}
		else if (UIFactory.IsClick(go, "BTFacebook"))
		{
            SdkConectorFB.CallFBLogin();
			
		}
		else if (UIFactory.IsClick(go, "BTZHMM"))
		{
			UIFactory.Instance.InitPanel("PanelZHPwd", false);
		}
        else if (UIFactory.IsClick(go, "BTFindPassWord"))
        {
            UIFactory.Instance.InitPanel("PanelZHPwd", false);
        }
    }

	private void FaceBookLogin()
	{
        SdkConectorFB.CallFBLogin();
	}
	/// <summary>
	/// Returns without doing anything while FB.UserId is empty. Otherwise an error is shown as a
	/// tip, or the user id is passed to StartSdkLoginFaceBook.
	/// </summary>
	public void FBRequestRegist(FBResult result)
	{
		if(FB.UserId == string.Empty)
		{
			return;
		}
		if(result.Error != null)
		{
			UIFactory.Instance.FloatTipError(result.Error);
		}
		else
		{

            MUserService.Instance.StartSdkLoginFaceBook(FB.UserId);
		}
	}
	
	private static MUILoginPanel mMUILoginPanel;
	public static MUILoginPanel Instance
	{
		get
		{
			return mMUILoginPanel;
		}
	}
	
	private void GuestLogin()
	{
		MHttpInfo httpInfo = MHttpInfo.GetJsonInfo(this, MUrl.MainIP + "doQuickReg");
		httpInfo.AddDeviceInfo();
		httpInfo.DealEvent = new NetEvent.HttpDealDelegate(OnDealRegist);
		httpInfo.SendRequest();
	}
	
    private void LoginCompleted()
    {
        DestoryPanel();
        MUserService.Instance.ShowServerList();
    }
	
	
	public static string sUser;
	public static string sPwd;
    private void OnDealRegist(MBinaryReader br)
    {
        DealFinish();
        string USER = br.GetJsonStr("user");
        string PWD = br.GetJsonStr("pwd");

		// When both muser and mPaw are non-empty, they replace the credentials the server
		// returned.
		if(muser != string.Empty && mPaw != string.Empty)
		{
			USER = muser;
			PWD = mPaw;
		}

        MUserService.Instance.UserLogin(USER, PWD, new NetEvent.LoginCompletedDelegate(LoginCompleted));
    }

}

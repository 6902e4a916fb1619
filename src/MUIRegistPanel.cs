/*
 * Runs the registration form. Confirm requires the three fields to be filled and the passwords to
 * match, then posts doReg with device info and credentials. The reply stores the credentials in
 * UserConfig, in both the normal and the DORVAFEN fields, clears the role id, saves, moves to the
 * non-SDK login and closes the panel. CFRegist and RegistAlertConfirm give the same ending through
 * Instance, which is set only after confirm is pressed.
 */
using UnityEngine;

public class MUIRegistPanel : MUIPanel
{
    public UIInput inputUser;
    public UIInput inputPwd;
    public UIInput inputPwdConfirm;
    public UIInput inputEmail;
    public string sUser;
    public string sPwd;
    public string sEmail;
	private static MUIRegistPanel mMUIRegistPanel;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTRegistConfirm"))
        {
			mMUIRegistPanel = this;
            DoRegist();
        }
    }

    public void OnEnable()
    {
    }

    /// <summary>
    /// Returns true when the trimmed text contains any match of the pattern. The pattern is
    /// unanchored, so surrounding text still passes.
    /// </summary>
    public bool CheckEmail()
    {
        string email = inputEmail.value.Trim();
        string[] returnStr = email.Split('@');
        if (System.Text.RegularExpressions.Regex.IsMatch(email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void DoRegist()
    {
        if (!UIFactory.CheckInputIsNull(inputUser) && !UIFactory.CheckInputIsNull(inputPwd) && !UIFactory.CheckInputIsNull(inputPwdConfirm))
        {
            sUser = inputUser.value;
            sPwd = inputPwd.value;
            string sPwdConfirm = inputPwdConfirm.value;

            // The passwords are compared untrimmed and case-sensitively; a mismatch shows
            // "RegistTip3" and sends nothing.
            if (!sPwd.Equals(sPwdConfirm))
            {
                UIFactory.Instance.FloatTip("RegistTip3", true);
                return;
            }

            RequestRegist();

        }
    }

    void RequestRegist()
    {
        // The channel name goes to GetJsonInfo along with the URL.
        MHttpInfo httpInfo = MHttpInfo.GetJsonInfo(this,MUrl.MainIP+ "doReg",UserConfig.ChannelName);
        httpInfo.DealEvent = new NetEvent.HttpDealDelegate(OnDealRegist);
        httpInfo.AddDeviceInfo();
        httpInfo.AddUserName(sUser);
        httpInfo.AddUserPwd(sPwd);
        httpInfo.SendRequest();
    }

    public  void OnDealRegist(MBinaryReader br)
    {
        UserConfig.UserName = sUser;
        UserConfig.UserPwd = sPwd;
        UserConfig.UserName_DORVAFEN = sUser;
        UserConfig.UserPwd_DORVAFEN = sPwd;
        UserConfig.ClearRoleID();


        UserConfig.SaveAccountInfo();
        DealFinish();
        UIFactory.Instance.FloatTipOk("RegistTip4", true);

        string str2 = "\n" + Txt.GetString("LoginTip0")  + sUser + "\n" + Txt.GetString("LoginTip1") + sPwd;

        MUserService.Instance.UserLoginNoSdk();
        DestoryPanel();
    }

	public static MUIRegistPanel Instance
	{
		get
		{
			return mMUIRegistPanel;
		}
	}
    public void CFRegist()
    {
        UserConfig.UserName = sUser;
        UserConfig.UserPwd = sPwd;
        UserConfig.ClearRoleID();
        UserConfig.SaveAccountInfo();
        MUserService.Instance.UserLoginNoSdk(); 
        DestoryPanel();
    }

    public void RegistAlertConfirm()
    {
        MUserService.Instance.UserLoginNoSdk(); 
        DestoryPanel();
    }
}

/*
 * Drives the start-up check. LunchGame initializes UserConfig and, unless isTest, shows the
 * welcome object and posts version, device, channel and client id to the default URL. isUpdateDeal
 * decides whether DealStream parses that reply or an SDK login reply, so each request sets it
 * before sending. A version mismatch leads to the update panel; otherwise the reply also fills
 * PayRecordUrl, Keys and PayIOSUrl, and the channel decides whether a native SDK init runs first.
 * Static members expose per-channel names and flags to other screens.
 */
using System;
using System.Text;
using UnityEngine;

public class SelmelinUI : MNetBehaviour
{
    public static UIPropties.VersionChannel BVersion = UIPropties.VersionChannel.SELDERIOANDROID;
    public GameObject goSoundOpen;
    public GameObject goWelcome;
    public UIUpdateApk updateUI;
    public static string PayRecordUrl = "http://203.0.113.10:9009/UnionMobilePay/";
    public static string PayIOSUrl = string.Empty;
    public bool isTest = false;
    public static string SdkSid = string.Empty;
    public static string SdkUUID = string.Empty;
    public static string SdkNick = string.Empty;
    public static string sDownloadUrl = string.Empty;
    public static string SMoreGame {
        get {
            if (BVersion == UIPropties.VersionChannel.SELMELIN) {
                return "game.10086.cn/a/";
            } else if (BVersion == UIPropties.VersionChannel.TElCOM) {
                return "wapgame.189.cn/hd/yx?CAF=20110041";
            } else {
                return "www.rennoria.example";
            }
        }
    }
    public static string ChannelName {
        get {
            switch (BVersion) {
                case UIPropties.VersionChannel.UC:
                    return "UC";
                case UIPropties.VersionChannel.U360:
                    return "360";
                default:
                    return "Rennoria";
            }
        }
    }
    /// <summary>
    /// Native function names are the channel enum name plus a suffix; for example, UC gives
    /// UCSdkInit.
    /// </summary>
    public static string SdkInitFunction {
        get {
            return BVersion.ToString() + "SdkInit";
        }
    }
    public static string SdkLoginFunction {
        get {
            return BVersion.ToString() + "SdkLogin";
        }
    }
    public static string SdkQuitFunction {
        get {
            return BVersion.ToString() + "SdkExit";
        }
    }
    public static string SdkLoginOutFunction {
        get {
            return BVersion.ToString() + "SdkLogout";
        }
    }
    public static string SdkPayFunction {
        get {
            return BVersion.ToString() + "SdkPay";
        }
    }
    public static bool IsMyChannel {
        get {
            return BVersion == UIPropties.VersionChannel.CYY;
        }
    }
    public static bool IsSELMELIN {
        get {
            return BVersion == UIPropties.VersionChannel.SELMELIN;
        }
    }
    public void LunchGame() {
        byte i = 0x1f;
        byte j = 0x25;
        MDebug.Log(string.Empty + (int)(j ^ i));
        byte d = (byte)(j ^ i);
        MDebug.Log(string.Empty + (int)d);
        UserConfig.Init();
        if (!isTest) {
            MNGUITools.ActiveObject(goWelcome);
            Request();
        }
    }
    private void Request() {
        // Set before sending so DealStream routes the reply to DealUpdate.
        isUpdateDeal = true;
        MHttpInfo info = MHttpInfo.GetHttpInfo(this, MUrl.URLDefault);
        info.AddField("version", UserConfig.Version);
        info.AddField("device", UserConfig.DeviceId);
        info.AddField("channel", UserConfig.ChannelID);
        info.AddField("clientId", UserConfig.ClientId);
        MDebug.Log("UpdateUI:" + info.PostFullString);
        info.SendRequest(false);
    }
    public override void DealStream(MBinaryReader br) {
        if (isUpdateDeal)
            DealUpdate(br);
        else
            DealSdkLogin(br);
    }
    private void DealUpdate(MBinaryReader br) {
        // Fields must be read in the exact order the server writes them; the block from
        // PayRecordUrl to PayIOSUrl is present only when no update is needed.
        UserConfig.ClientId = br.ReadMUTF();
        string sVersion = br.ReadMUTF();
        // Any difference from the local version, older or newer, counts as an update.
        isUpdateApk = !sVersion.Equals(UserConfig.Version);
        sNotice = br.ReadMUTF();
        MDebug.Log("V:" + sVersion + " Notice:" + sNotice + " CID:" + UserConfig.ClientId);
        MUrl.UpdateLoginIP(br);
        MUrl.UpdateDownLoadURL(br);
        if (!isUpdateApk) {
            PayRecordUrl = br.ReadMUTF();
            MDebug.Log("PayRecordUrl:" + PayRecordUrl);
            // The leading byte is one more than the key count; for example, 17 means 16 key bytes
            // follow.
            int count = br.ReadByte() - 1;
            Keys = new byte[count];
            MDebug.Log("Keys Len:" + count + "-----------------------------");
            for (int i = 0; i < count; i++)
                Keys[i] = br.ReadByte();
            byte keyOffset = br.ReadByte();
            MDebug.Log("keyOffset:" + keyOffset);
            for (int i = 0; i < Keys.Length; i++) {
                // Each key is replaced by keyOffset minus its stored byte, and the cast to byte
                // wraps modulo 256; for example, offset 5 and stored 9 give 252.
                Keys[i] = (byte)(keyOffset - Keys[i]);
            }
            PayIOSUrl = br.ReadMUTF();
            MDebug.Log("PayIOSUrl:" + PayIOSUrl);
        }
        DealFinish(br);
        if (!isUpdateApk) {
            UserConfig.SaveComInfo();
            // UC, U360 and DJOY only start the native SDK init here, and the shown code opens
            // their UI in InitComplted or InitFail. TElCOM starts init and shows the UI at once.
            switch (BVersion) {
                case UIPropties.VersionChannel.UC:
                case UIPropties.VersionChannel.U360:
                case UIPropties.VersionChannel.DJOY:
                    FactoryNGUI.CallNativeFunction(SdkInitFunction);
                    break;
                case UIPropties.VersionChannel.TElCOM:
                    FactoryNGUI.CallNativeFunction(SdkInitFunction);
                    ShowUI();
                    break;
                case UIPropties.VersionChannel.SELMELIN_MM:
                default:
                    ShowUI();
                    break;

            }
        } else {
            ShowUI();
        }
    }
    private void DealSdkLogin(MBinaryReader br) {
        // Reads four strings in order, filling the SDK id, nickname, user name and password,
        // before DealFinish.
        SdkUUID = br.ReadMUTF();
        SdkNick = br.ReadMUTF();
        UserConfig.UserName = br.ReadMUTF();
        UserConfig.UserPwd = br.ReadMUTF();
        DealFinish(br);
    }
    private void RequestSdkLogin() {
        // Routes the reply to DealSdkLogin; this request passes true to SendRequest, unlike the
        // update check.
        isUpdateDeal = false;
        MHttpInfo info = MHttpInfo.GetHttpInfo(this, MUrl.URLSdkLogin);
        info.AddField("sid", SdkSid);
        info.SendRequest(true);
    }
    void StartLogin(string sid) {
        // Only a non-empty sid triggers the SDK login request.
        if (sid.Length > 0)
            RequestSdkLogin();
    }
    public void GetSID(string sid) {
    }
    public void InitComplted() {
        FactoryNGUI.HiddenWaitBar();
        ShowUI();
    }
    public void InitFail() {
        FactoryNGUI.HiddenWaitBar();
        ShowUI();
    }
    public override void TimeOut() {
        UpdateFail();
    }
    public override void NetFail(string msg) {
        UpdateFail();
    }
    public override void NetError(Exception e) {
        UpdateFail();
    }
    void AlertConfirm() {
        // After a failed check both alert buttons quit; otherwise confirm opens sDownloadUrl in
        // the browser.
        if (isFail) {
            UserConfig.QuitApp();
        } else {
            FactoryNGUI.OpenURLInBrowser(sDownloadUrl);
        }
    }
    void AlertCancle() {
        UserConfig.QuitApp();
    }
    private void UpdateFail() {
        isFail = true;
        // A failure during the update check shows an alert that leads to quitting, while a failed
        // SDK login only hides the wait bar.
        if (isUpdateDeal) {
            FactoryNGUI.Alert(gameObject, Txt.GetErrorString("CheckFail"), Txt.GetString("CheckError"));
        } else {
            FactoryNGUI.HiddenWaitBar();
        }
    }
    private bool isFail = false;
    private bool isUpdateApk = false;
    private string sNotice = string.Empty;
    private bool isUpdateDeal = true;
    private void ShowUI() {
        MNGUITools.DeActiveObject(goWelcome);
        // A pending update shows the notice panel instead of the sound prompt.
        if (isUpdateApk) {
            updateUI.StartUpdate(sNotice);
        } else {
            MNGUITools.ActiveObject(goSoundOpen);
        }
    }
    public static byte[] Keys;
}

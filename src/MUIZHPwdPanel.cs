/*
 * Handles the password-recovery panel. On the send button it checks that the email field is filled
 * and matches a pattern, then posts the email to the server's getPassword endpoint and shows the
 * returned message in an alert.
 */
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// 找回密码
/// </summary>
public class MUIZHPwdPanel : MUIPanel
{

    public UIInput inputEmail;

   public bool CheckEmail()
    { 
        string email=inputEmail.value.Trim();
        if (Regex.IsMatch(email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        { return true; }
        return false;
    }

   public override void HandleClick(GameObject go)
   {
       if (UIFactory.IsClick(go, "BTSend"))
       {
           if (!UIFactory.CheckInputIsNull(inputEmail))
           {
               if (!CheckEmail())
               {
                   UIFactory.Instance.FloatTipError(Txt.GetString("LoginEmail"),false);
                   return;
               }

               MHttpInfo info = MHttpInfo.GetJsonInfo(this, MUrl.MainIP + "getPassword");
               info.DealEvent = OnDealRegist;
               info.AddField("email", inputEmail.value);
               info.SendRequest();
           }
       }
   }

   public void OnDealRegist(MBinaryReader br)
   {
       string retMsg = br.GetJsonStr("retMsg");
       MUIPanelAlertConfim alert = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ItemUse3"), retMsg, Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), null, null);
       // Only the confirm button is offered.
       alert.DisableCancle();
       UIFactory.Instance.HiddenWaitBar();
   }
}

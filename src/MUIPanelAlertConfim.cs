using UnityEngine;

/// <summary>
/// 确认提示框: title, message and an OK and a cancel button. Each button closes the box and then
/// runs its delegate (either may be null).
/// </summary>
public class MUIPanelAlertConfim : MUIPanel
{
    public UILabel lableTitle;
    public UILabel lableDesc;
    public UILabel lableOK;
    public UILabel lableCancel;

    public GameObject BTOK;
    public GameObject BTCancel;

    public NetEvent.AlertConfirmDelegate okDelegate;
    public NetEvent.AlertConfirmDelegate cancelDelegate;

    /// <summary>
    /// Empty texts fall back to the default title and button names.
    /// </summary>
    public void SetInfo(string sTitle, string sInfo, string sOK, string sCancel, NetEvent.AlertConfirmDelegate okDeleg, NetEvent.AlertConfirmDelegate cancelDeleg)
    {
        SetText(lableTitle, sTitle, "AlertTitle");
        SetText(lableDesc, sInfo, null);
        SetText(lableOK, sOK, "IsOKBTOK");
        SetText(lableCancel, sCancel, "IsOKBTClose");
        okDelegate = okDeleg;
        cancelDelegate = cancelDeleg;
    }

    static void SetText(UILabel label, string s, string sDefaultKey)
    {
        if (label == null) return;
        label.text = string.IsNullOrEmpty(s) && sDefaultKey != null ? Txt.GetString(sDefaultKey) : (s ?? string.Empty);
    }

    /// <summary>
    /// Only OK is left: the box can't be dismissed any other way.
    /// </summary>
    public void DisableCancle()
    {
        MNGUITools.DeActiveObject(BTCancel);
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTOK"))
        {
            NetEvent.AlertConfirmDelegate deleg = okDelegate;
            Close();
            if (deleg != null) deleg();
        }
        else if (UIFactory.IsClick(go, "BTCancel"))
        {
            NetEvent.AlertConfirmDelegate deleg = cancelDelegate;
            Close();
            if (deleg != null) deleg();
        }
    }

    void Close()
    {
        okDelegate = null;
        cancelDelegate = null;
        DestoryPanel();
    }
}

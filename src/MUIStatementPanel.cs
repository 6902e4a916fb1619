/*
 * Agreement panel that keeps its enter button disabled until the player accepts. In single mode
 * one label shows localized text and one toggle gates the button. After ShowTwoWin(true), Start
 * instead downloads two text files into label1 and label2, and both toggles must be checked.
 * ShowTwoWin must run before Start, because Start reads isTwoWin to pick the mode. Update fits
 * each label's box collider to its widget every frame. Pressing enter clears
 * UserConfig.IsShowStatement and destroys the panel.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using ProtoTable;
public class MUIStatementPanel : MUIPanel
{
	public MUIButton btEnter;

	public UIToggle toggleAgree;

    public UILabel label;
    public UIToggle toggleAgree1;

    public UILabel label1;
    public UIToggle toggleAgree2;

    public UILabel label2;

    private BoxCollider labelCollider;
    private UIWidget labelwidget;

    private BoxCollider labelCollider1;
    private UIWidget labelwidget1;

    private BoxCollider labelCollider2;
    private UIWidget labelwidget2;

    public GameObject ListObj;
    public GameObject ListObjNaver;
    public UILabel BTEnterLable;
    /// <summary>
    /// Selects single or two-file mode; only ShowTwoWin sets it.
    /// </summary>
    private bool isTwoWin = false;
	private void Start()
	{
        btEnter.IsDisable = true;
        // All three labels need a BoxCollider and a UIWidget, because Update dereferences these
        // every frame.
        labelCollider = label.GetComponent<BoxCollider>();
        labelwidget = label.GetComponent<UIWidget>();

        labelCollider1 = label1.GetComponent<BoxCollider>();
        labelwidget1 = label1.GetComponent<UIWidget>();

        labelCollider2 = label2.GetComponent<BoxCollider>();
        labelwidget2 = label2.GetComponent<UIWidget>();

        btEnter.DisableTip = Txt.GetString("PanelStatementTip");

        if (isTwoWin == true)
        {
           ReadTxt(1, new GameEvent.OnReadTxtOver(ReadTxtOver));
           ReadTxt(2, new GameEvent.OnReadTxtOver(ReadTxt2Over));
           updateToggle(false);
           // The wait bar stays until the first file arrives; ReadTxtOver hides it, while the
           // second file's callback only fills label2.
           UIFactory.Instance.ShowWaitBar();
        }
        else
        {           
            label.text = MNGUITools.GetNextLineStr(Txt.GetString("PanelStatementContent"));
        }

	}
    private void ReadTxtOver(string sText)
    {
        label1.text = sText;
        updateToggle(true);
        UIFactory.Instance.HiddenWaitBar();
    }
    /// <summary>
    /// When false, the agree toggles are hidden and the button needs no agreement.
    /// </summary>
    bool mIsOpenToggle = true;
    /// <summary>
    /// Button text and toggle visibility follow mIsOpenToggle: with toggles shown the button stays
    /// disabled until they are checked, and without them it is enabled at once.
    /// </summary>
    private void updateToggle(bool show)
    {
        if (mIsOpenToggle)
        {
            BTEnterLable.text = Txt.GetString("PanelStatementEnter");
        }
        else
        {
            BTEnterLable.text = Txt.GetString("IsOKBTOK");
        }
        MNGUITools.SetActiveSelf(toggleAgree1.gameObject, mIsOpenToggle);
        MNGUITools.SetActiveSelf(toggleAgree2.gameObject, mIsOpenToggle);
        btEnter.IsDisable = mIsOpenToggle;
    }
    private void ReadTxt2Over(string sText)
    {
        label2.text = sText;
    }
    void Update()
    {
        // The size matches the widget and the center is offset by half that size right and down. A
        // 200x100 widget gives center (100, -50, 0), so the box spans from the widget origin.
        labelCollider.size = new Vector3(labelwidget.localSize.x, labelwidget.localSize.y, 1);
        labelCollider.center = new Vector3(labelwidget.localSize.x / 2, -labelwidget.localSize.y / 2, 0);

        labelCollider1.size = new Vector3(labelwidget1.localSize.x, labelwidget1.localSize.y, 1);
        labelCollider1.center = new Vector3(labelwidget1.localSize.x / 2, -labelwidget1.localSize.y / 2, 0);

        labelCollider2.size = new Vector3(labelwidget2.localSize.x, labelwidget2.localSize.y, 1);
        labelCollider2.center = new Vector3(labelwidget2.localSize.x / 2, -labelwidget2.localSize.y / 2, 0);
    }
    public void OnAgreeChange()
    {
        if (mIsOpenToggle == false)
        {
            btEnter.IsDisable = false;
            return;
        }
        if (isTwoWin == true)
        {
            if (toggleAgree1.isChecked && toggleAgree2.isChecked)
            {
                btEnter.IsDisable = false;
            }
            else
            {
                btEnter.IsDisable = true;
            }
        }
        else
        {
            if (toggleAgree.isChecked == true)
            {
                btEnter.IsDisable = false;
            }
            else
            {
                btEnter.IsDisable = true;
            }
        }
	}

	public override void HandleClick(UnityEngine.GameObject go)
	{
        if (UIFactory.IsClick(go, "BTEnter"))
        {
            UserConfig.IsShowStatement = false;
            DestoryPanel();
        }
	}
    private void ReadTxt(int index, GameEvent.OnReadTxtOver readTxtOver)
    {
        // Index 1 gives StatementInfo1.txt under MABundleManager.BaseLoadPath.
        string pFileName = "StatementInfo" + index + ".txt";
        string pFilePath = MABundleManager.BaseLoadPath + pFileName;
        StartCoroutine(wwwLoad(pFilePath, readTxtOver));
    }
    IEnumerator wwwLoad(string url, GameEvent.OnReadTxtOver readTxtOver)
    {
        WWW www = new WWW(url);
        // Waits for the request to finish before handing its text to the callback.
        yield return www;
        
        readTxtOver(www.text);
    }
    public void ShowTwoWin(bool isShow, bool isToggle = true)
    {
        isTwoWin = isShow;
        MNGUITools.SetActiveSelf(ListObj, !isShow);
        MNGUITools.SetActiveSelf(ListObjNaver, isShow);
        BTEnterLable.text = Txt.GetString("PanelStatementEnter"); ;
        // isToggle false hides both toggles, switches the label to the confirm text and enables
        // the button immediately.
        mIsOpenToggle = isToggle;
        if (isToggle == false)
        {
            MNGUITools.SetActiveSelf(toggleAgree1.gameObject, false);
            MNGUITools.SetActiveSelf(toggleAgree2.gameObject, false);
            BTEnterLable.text = Txt.GetString("IsOKBTOK");
            btEnter.IsDisable = false;
        }
    }
}

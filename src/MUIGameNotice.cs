/*
 * Shows the game notices. Start asks the server for the notice list and hides the content until
 * DealRespon fills in the description and list and shows it again. The items work as an accordion:
 * a click closes every other item and toggles the clicked one, and after a close the table's
 * reposition callback resets the scroll view if the last item was the one closed.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏公告
/// </summary>
public class MUIGameNotice : MUIPanel
{
    public MNoticeListItem mnliCurrent;
    public UIScrollView listScrollView;
    public GameObject goRoot;
    public MUIList listNotice;
    public UILabel lableDesc;
	public UITable tableUI;
    public ProtoGameRespon.GameNoticeListInfo gnInfo;
    /// <summary>
    /// 详细容器ocject
    /// </summary>
    public GameObject goList;
    public UISprite[] spriteListBG;
    public GameObject goClose;
    public Transform transRoot;

    public override void HandleClick(GameObject go)
    {
        // If the Lua handler returns a value, it takes over the click completely.
        if (CallLuaMethod("HandleClick", go, base.gameObject) != null) return;
        if (go.name.StartsWith("Notice"))
        {
			// The reposition callback is cleared here and set again only when closing, so
			// ListCloseComplted runs only after a collapse.
			this.tableUI.onReposition =null;
            foreach (MListItem itemTemp in listNotice.listItem)
            {
                MNoticeListItem ttemp = itemTemp.GetComponent<MNoticeListItem>();
                if (ttemp.gameObject != go)
                    ttemp.CloseList();
            }
            mnliCurrent = go.GetComponent<MNoticeListItem>();
            if (!mnliCurrent.IsOpen)
            {
                mnliCurrent.OpenList();
            }
            else
            {
                mnliCurrent.CloseList();
				this.tableUI.onReposition =ListCloseComplted;
            }
			this.tableUI.repositionNow = true;
        }
        else
        {
            base.HandleClick(go);
        }
    }
    /// <summary>
    /// 收缩列表完毕并修正position
    /// </summary>
    private void ListCloseComplted()
    {
        if (mnliCurrent != null && mnliCurrent.mInfo.IsLast)
        {
            listScrollView.ResetPosition();
        }
    }

    public override void Start()
    {
        base.Start();
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.GameNoticeRequest, DealRespon);
        MNGUITools.DeActiveObject(goRoot);
    }

    public void DealRespon(MPacketRespon pInfo)
    {
        gnInfo = pInfo.ProtoRespon.GameNoticeRepson;
        MDebug.Log("gnInfo:" + gnInfo.Desc);
        // A missing or blank description hides its label and switches the list, backgrounds, close
        // button and root to a fixed, taller layout.
        if (gnInfo.Desc == null || gnInfo.Desc.Trim().Length <= 0)
        {
            MNGUITools.DeActiveObject(lableDesc.gameObject);
            goList.transform.localPosition = new Vector3(0, 96f, 0);
            foreach (UISprite item in spriteListBG)
            {
                item.height = 603;
            }
            goClose.transform.localPosition = new Vector3(0, -228f, 0);
            transRoot.localPosition = new Vector3(0, -11f, 0);
        }
        else
        {
            lableDesc.text = gnInfo.Desc;
        }
        // ListCloseComplted is also passed to the list update as its completion callback.
        listNotice.UpdateTableList(gnInfo.ListObj,ListCloseComplted);
        MNGUITools.ActiveObject(goRoot);
        UIFactory.Instance.HiddenWaitBar();
    }

    void Update()
    {

    }
}

/*
 * Builds a pop-up menu. Each MAlertMenuInfo pairs a title with a callback, and MUIAlertMenuItem
 * shows one entry and, when clicked, runs its callback and destroys its PanelParent.
 * MUIAlertMenuPanel fills its list through MenuList and grows its backgrounds to fit.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选定菜单定义
/// </summary>
public class MAlertMenuInfo
{
    public string sMenuTitle;
    public NetEvent.AlertMenuDelegate MenuDelegate;
}
/// <summary>
/// 菜单条Item
/// </summary>
public class MUIAlertMenuItem : MListItem
{
    MAlertMenuInfo mInfo;
    public override void SetItemObj(object obj)
    {
        mInfo = obj as MAlertMenuInfo;
        this.lableTitle.text = mInfo.sMenuTitle;
        base.SetItemObj(obj);
    }

    public override void OnClick()
    {
        mInfo.MenuDelegate();
        PanelParent.DestoryPanel();
    }
}
/// <summary>
/// 菜单Panel
/// </summary>
public class MUIAlertMenuPanel : MUIPanel
{
    /// <summary>
    /// 标题
    /// </summary>
    public UILabel lableTitle;
    /// <summary>
    /// 说明文字
    /// </summary>
    public UILabel lableDesc;
    /// <summary>
    /// 菜单列表
    /// </summary>
    public MUIList listMenu;
    /// <summary>
    /// 变高的背景
    /// </summary>
    public UISprite[] spriteBG;
    /// <summary>
    /// 菜单栏位
    /// </summary>
    public UIGrid listGrid;

    public List<object> listMenuInfo;

    /// <summary>
    /// 设置菜单
    /// </summary>
    public List<object> MenuList
    {
        get
        { return listMenuInfo; }
        set
        {
            listMenuInfo = value;
            this.listMenu.UpdateList(listMenuInfo);
            // Extra height is one grid cell for each entry after the first: 4 entries with
            // cellHeight 60 add 180. It is added to the current sprite heights, so setting the
            // list again grows them further.
            int listLength = (int)((listMenuInfo.Count - 1) * listGrid.cellHeight);
            foreach (UISprite item in spriteBG)
            {
                item.height += listLength;
            }
            // The root moves up by half the added height (integer division, 90 in that example),
            // keeping the taller box centred.
            goRoot.localPosition = new Vector3(goRoot.localPosition.x, goRoot.localPosition.y + listLength / 2, goRoot.localPosition.z);
        }
    }

    public Transform goRoot;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTOperation"))
        {

        }
    }
}

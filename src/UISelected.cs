/*
 * Tracks which row of a list is selected. A row's click assigns itself to Selected, which
 * deselects the previous row, selects the new one and sends sFunction with the row to every
 * changeReciver object. RoleSelected and SelectedObject then read from the current row.
 */
using UnityEngine;

/// <summary>
/// 公共动态列表基类
/// </summary>
public class UISelected : MonoBehaviour
{
    public string sFunction = "RowSelected";
    public UITableRow uiRowCurrent;		//目前点击的表格列元素
    public UITableRow Selected
    {
        get
        {
            return uiRowCurrent;
        }
        set
        {
            // Reassigning the row that is already selected does nothing, so receivers are not
            // notified twice.
            if (uiRowCurrent == null || uiRowCurrent != value)
            {
                if (uiRowCurrent != null)
                {
                    uiRowCurrent.Selected = false;
                }
                uiRowCurrent = value;
                uiRowCurrent.Selected = true;

                if (changeReciver != null && changeReciver.Length > 0)
                {
                    foreach (GameObject item in changeReciver)
                    {
                        // Inactive receivers are switched on first so the message can reach them.
                        if (!item.active)
                        {
                            NGUITools.SetActive(item, true);
                        }
                        item.SendMessage(sFunction, uiRowCurrent, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    public MRoleInfo RoleSelected
    {
        get
        {
            // With no row selected this falls back to MRoleInfo.RoleCurrent; a selected row must
            // carry an MPlayerIcon component.
            if (uiRowCurrent != null)
            {
                return uiRowCurrent.GetComponent<MPlayerIcon>().RoleInfo;
            }
            else
            {
                return MRoleInfo.RoleCurrent;
            }
        }
    }

    public GameObject SelectedObject
    {
        get
        {
            if (uiRowCurrent != null)
            {
                return uiRowCurrent.gameObject;
            }
            return null;
        }
    }

    /// <summary>
    /// 一起释放的可接受回调通知
    /// </summary>
    public GameObject[] changeReciver;
}

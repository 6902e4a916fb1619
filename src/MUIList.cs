using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills a grid (or a table) with one row per element, cloned from goItem. Rows are reused
/// between updates; the surplus is destroyed.
/// </summary>
public class MUIList : MonoBehaviour
{
    /// <summary>
    /// Row template; it carries the row's MListItem.
    /// </summary>
    public GameObject goItem;

    public UIGrid grid;

    public UITable table;

    /// <summary>
    /// Rows of the last update, in element order.
    /// </summary>
    public List<MListItem> listItem;

    void Awake()
    {
        // A template that sits in the scene under the list is not a row itself.
        if (goItem != null && goItem.transform.IsChildOf(transform))
        {
            goItem.SetActive(false);
        }
    }

    public void UpdateList(List<object> listObj)
    {
        UpdateList(listObj, null);
    }

    public void UpdateList(List<object> listObj, UIGrid.OnReposition completed)
    {
        GameObject root = grid != null ? grid.gameObject : gameObject;
        FillRows(root, listObj);
        if (grid != null)
        {
            grid.Reposition();
        }
        if (completed != null)
        {
            completed();
        }
    }

    public void UpdateTableList(List<object> listObj, UIGrid.OnReposition completed)
    {
        GameObject root = table != null ? table.gameObject : gameObject;
        FillRows(root, listObj);
        if (table != null)
        {
            table.Reposition();
        }
        if (completed != null)
        {
            completed();
        }
    }

    /// <summary>
    /// Scrolls the list back to its start.
    /// </summary>
    public void ListPosReset()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    private void FillRows(GameObject root, List<object> listObj)
    {
        if (listItem == null)
        {
            listItem = new List<MListItem>();
        }
        // Rows destroyed from outside (e.g. DestroyChildren) are dropped.
        listItem.RemoveAll(item => item == null);

        int count = listObj == null ? 0 : listObj.Count;
        MUIPanel panel = NGUITools.FindInParents<MUIPanel>(gameObject);
        for (int i = 0; i < count; i++)
        {
            MListItem item;
            if (i < listItem.Count)
            {
                item = listItem[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(root, goItem);
                go.name = goItem.name + i;
                // Clones of an in-scene template start hidden like it.
                NGUITools.SetActive(go, true);
                item = go.GetComponent<MListItem>();
                listItem.Add(item);
            }
            item.PanelParent = panel;
            item.SetItemObj(listObj[i]);
        }
        for (int i = listItem.Count - 1; i >= count; i--)
        {
            if (listItem[i] != null)
            {
                NGUITools.Destroy(listItem[i].gameObject);
            }
            listItem.RemoveAt(i);
        }
    }
}

/*
 * Selection goes through Find, which matches an item by name, then Select, which turns every other
 * child item off, turns the found item on, records it in goCurrent and tells the nearest parent
 * MUIPanel. An unknown name leaves the selection unchanged.
 */
using System;
using UnityEngine;

/// <summary>
/// Keeps one MSelectItem among its children selected. The owning panel is told with the message
/// sFunction (the MSelectItem as argument).
/// </summary>
public class MUISelected : MonoBehaviour
{
    public string sFunction = "OnSelected";

    /// <summary>
    /// Object of the selected item.
    /// </summary>
    public GameObject goCurrent { get; private set; }

    public string CurrentSelect
    {
        set { SelectCurrent(value); }
    }

    public void SelectCurrent(string itemName)
    {
        SelectCurrent(itemName, null);
    }

    public void SelectCurrent(string itemName, Action<GameObject> completed)
    {
        Select(Find(itemName));
        // When itemName matches nothing, Select returns early and goCurrent keeps the previous
        // pick, so completed receives that earlier object; it only gets skipped while nothing has
        // ever been selected.
        if (completed != null && goCurrent != null)
        {
            completed(goCurrent);
        }
    }

    public void SelectItem(int index)
    {
        MSelectItem[] items = GetComponentsInChildren<MSelectItem>(true);
        // Index counts items in GetComponentsInChildren order, inactive ones included; an
        // out-of-range index selects nothing.
        if (index >= 0 && index < items.Length)
        {
            Select(items[index]);
        }
    }

    /// <summary>
    /// Called by an item when it is clicked.
    /// </summary>
    public void Selected(string itemName)
    {
        Select(Find(itemName));
    }

    private MSelectItem Find(string itemName)
    {
        foreach (MSelectItem item in GetComponentsInChildren<MSelectItem>(true))
        {
            string sName = string.IsNullOrEmpty(item.ItemName) ? item.name : item.ItemName;
            // The object name always matches too, so an item with ItemName "A" on object "Tab1"
            // answers to both.
            if (sName == itemName || item.name == itemName)
            {
                return item;
            }
        }
        return null;
    }

    private void Select(MSelectItem current)
    {
        if (current == null)
        {
            return;
        }
        // The other items are switched off first, so the chosen item's on state is applied last.
        foreach (MSelectItem item in GetComponentsInChildren<MSelectItem>(true))
        {
            if (item != current)
            {
                item.selected = this;
                item.DoSelected(false);
                item.OnSelected(false);
            }
        }
        current.selected = this;
        goCurrent = current.gameObject;
        current.DoSelected(true);
        current.OnSelected(true);

        MUIPanel panel = NGUITools.FindInParents<MUIPanel>(gameObject);
        if (panel != null)
        {
            // A panel without a method named sFunction ignores the message without an error.
            panel.gameObject.SendMessage(sFunction, current, SendMessageOptions.DontRequireReceiver);
        }
    }
}

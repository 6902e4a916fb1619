using UnityEngine;

/// <summary>
/// Tab of a UITabs bar: a click makes it the bar's current tab, which calls OnSelected on the
/// old and the new tab.
/// </summary>
public class UITabButton : MonoBehaviour
{
    void Start()
    {
        UITabs tabs = NGUITools.FindInParents<UITabs>(gameObject);
        if (tabs != null)
        {
            tabs.AddTab(this);
        }
    }

    public virtual void OnClick()
    {
        UITabs tabs = NGUITools.FindInParents<UITabs>(gameObject);
        if (tabs != null)
        {
            tabs.TabSelected(this);
        }
    }

    public virtual void OnSelected(bool isSelected)
    {
    }
}

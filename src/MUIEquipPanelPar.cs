using UnityEngine;

/// <summary>
/// Base of the equipment tabs. IsUpdate asks the tab to redraw on its next Update; it is set
/// each time the tab is shown.
/// </summary>
public class MUIEquipPanelPar : MUIPanel
{
    public bool IsUpdate = true;

    public override void OnEnable()
    {
        IsUpdate = true;
        base.OnEnable();
    }

    /// <summary>
    /// Title shown for the tab; by default the text keyed by the prefab name.
    /// </summary>
    public virtual string GetTitle()
    {
        return Txt.GetString(ProfabName);
    }

    /// <summary>
    /// The UILabel of the child childName of root.
    /// </summary>
    public UILabel GetLabel(Transform root, string childName)
    {
        Transform child = root.FindChild(childName);
        return child == null ? null : child.GetComponent<UILabel>();
    }
}

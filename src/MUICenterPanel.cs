using UnityEngine;

/// <summary>
/// Activity panel that slides into the centre of its frame: OnMoveFinished runs once it is in
/// place, OnMoveOut when it leaves, OnPanelCloseUpdate when a panel over it closes.
/// </summary>
public class MUICenterPanel : MUIPanel
{
    public virtual void OnMoveFinished()
    {
    }

    public virtual void OnMoveOut()
    {
    }

    public virtual void OnPanelCloseUpdate()
    {
    }
}

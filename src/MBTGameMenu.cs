using UnityEngine;

/// <summary>
/// Main-menu button: opens the game panel sPanelProfeb (closed again by EnterMainUI) once the
/// player reaches LevelMin/VipMin, and tells the menu panel which entry was used.
/// </summary>
public class MBTGameMenu : MUIButton
{
    public string sPanelProfeb;

    public override void OnEnable()
    {
        UpdateStatus();
    }

    /// <summary>
    /// Redraws the lock of the entry from the level/VIP limits.
    /// </summary>
    public virtual void UpdateStatus()
    {
        base.OnEnable();
    }

    /// <summary>
    /// The entry was used: its badge goes.
    /// </summary>
    public void CheckStatus()
    {
        DestroyStatusTip();
    }

    public override void OnClick()
    {
        CheckStatus();
        if (!CheckClick())
        {
            return;
        }
        if (!string.IsNullOrEmpty(sPanelProfeb))
        {
            UIFactory.Instance.ShowGamePanel(sPanelProfeb);
        }
        if (PanelParent != null)
        {
            PanelParent.OnClick(gameObject);
        }
    }
}

using System;
using UnityEngine;

/// <summary>
/// Button of a panel. A click is checked against the disabled state and the level/VIP limits
/// (a blocked click floats a tip) and otherwise goes to the owning panel's OnClick.
/// </summary>
public class MUIButton : MonoBehaviour
{
    public UILabel lableTitle;

    /// <summary>
    /// Tip floated when a disabled button is clicked.
    /// </summary>
    public string DisableTip;

    public int LevelMin;

    public int VipMin;

    /// <summary>
    /// Skips the LevelMin/VipMin check.
    /// </summary>
    public bool IsDiableCheckLevel;

    /// <summary>
    /// Keeps the sprite atlases when the button is destroyed (read by the float tips).
    /// </summary>
    public bool IsKeepAtlas;

    /// <summary>
    /// Tutorial hook run once on the next click; returning true on a blocked click replaces the
    /// disabled tip.
    /// </summary>
    public Func<bool> TipDelegate;

    public bool isDisable;

    private MUIPanel panelParent;
    private bool isParentSet;
    private GameObject goStatusTip;

    /// <summary>
    /// Panel the clicks go to; found among the parents unless set (null stops forwarding).
    /// </summary>
    public MUIPanel PanelParent
    {
        get
        {
            if (!isParentSet)
            {
                isParentSet = true;
                panelParent = NGUITools.FindInParents<MUIPanel>(gameObject);
            }
            return panelParent;
        }
        set
        {
            isParentSet = true;
            panelParent = value;
        }
    }

    public bool IsDisable
    {
        get { return isDisable; }
        set { DoDisable(value); }
    }

    /// <summary>
    /// Redraws the level/VIP lock when the button is shown.
    /// </summary>
    public virtual void OnEnable()
    {
        if (!IsDiableCheckLevel && (LevelMin > 0 || VipMin > 0))
        {
            SetGray(isDisable || !IsLevelEnough());
        }
    }

    public virtual void DoDisable(bool isDis)
    {
        isDisable = isDis;
        SetGray(isDis);
    }

    public virtual void OnClick()
    {
        if (CheckClick() && PanelParent != null)
        {
            PanelParent.OnClick(gameObject);
        }
    }

    /// <summary>
    /// Runs the tutorial hook and the disabled/level/VIP checks; a blocked click floats its tip
    /// and gives false.
    /// </summary>
    protected bool CheckClick()
    {
        bool tipDone = false;
        if (TipDelegate != null)
        {
            // Cleared first, so the hook may set the next step.
            Func<bool> tip = TipDelegate;
            TipDelegate = null;
            tipDone = tip();
        }

        if (isDisable)
        {
            if (!tipDone && !string.IsNullOrEmpty(DisableTip))
            {
                UIFactory.Instance.FloatTip(DisableTip, false);
            }
            return false;
        }

        if (!IsDiableCheckLevel && !IsLevelEnough())
        {
            if (!tipDone)
            {
                if (LevelMin > 0 && MDBFactory.PlayerLevel < LevelMin)
                {
                    UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(LevelMin), false);
                }
                else
                {
                    UIFactory.Instance.FloatTip(Txt.GetVipNotEnoughTip(VipMin), false);
                }
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows the red badge on the button.
    /// </summary>
    public void ShowStatusTip()
    {
        if (goStatusTip != null)
        {
            MNGUITools.ActiveObject(goStatusTip);
            return;
        }
        goStatusTip = NGUITools.AddChild(gameObject);
        goStatusTip.name = "StatusTip";
        UISprite sprite = goStatusTip.AddComponent<UISprite>();
        sprite.spriteName = "StatusTip";
    }

    public void DestroyStatusTip()
    {
        if (goStatusTip != null)
        {
            NGUITools.Destroy(goStatusTip);
            goStatusTip = null;
        }
    }

    private bool IsLevelEnough()
    {
        if (LevelMin > 0 && MDBFactory.PlayerLevel < LevelMin)
        {
            return false;
        }
        if (VipMin > 0 && MDBFactory.Instance.VipLevel < VipMin)
        {
            return false;
        }
        return true;
    }

    private void SetGray(bool isGray)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null)
        {
            widget = GetComponentInChildren<UIWidget>();
        }
        if (widget == null)
        {
            return;
        }
        if (isGray)
        {
            MNGUITools.SetGrayColor(widget);
        }
        else
        {
            MNGUITools.SetNormalColor(widget);
        }
    }
}

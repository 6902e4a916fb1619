/*
 * A main-screen menu button: clicking it opens its target panel, closes the panel the last button
 * opened, and hides its own root. The static goTargetCurrent is shared by every instance and holds
 * the panel that was opened most recently. If a newly opened panel has an MUIRequestPanel, it is
 * asked to request its data. On enable, UpdateInfo shows a red level label and a "_d" icon while
 * the player's level is below levelMin, but only when the static IsTest is false. FadeInCompleted
 * forwards to OnClick. MGameButtonMainUI replaces the click with one that always succeeds.
 */
using UnityEngine;

/// <summary>
/// 一级功能菜单(主界面选择栏里的)
/// </summary>
public class MGameButton : MNetBehaviour, IFadeIn
{

    /// <summary>
    /// While this is true, UpdateInfo and OnClick skip the level check, so every button shows as
    /// enabled and opens whatever UserConfig.UserLevel is.
    /// </summary>
    static public bool IsTest = true;
    /// <summary>
    /// Zero or below means no level requirement; with levelMin 10 and user level 8 the button
    /// counts as locked.
    /// </summary>
    public int levelMin;

    public GameObject target;
    public string sTipText;
    public string sButtonName;

    // 隐藏的Root节点
    public GameObject  root;
    public BottonBack backButton;

    public UIPropties.NpcFuctionGameButton BTfunction;


    public UISprite spriteBaseBG;
    /// <summary>
    /// Write-only: true sets the base background to "quan-06" and false to "quan-07"; nothing
    /// happens when spriteBaseBG is not assigned.
    /// </summary>
    public bool IsSelected
    {
        set
        {
            MDebug.Log(name + ":" + value);
            if (spriteBaseBG == null)
                return;

            if (value)
            {
                spriteBaseBG.spriteName = "quan-06";
            }
            else
            {
                spriteBaseBG.spriteName = "quan-07";
            }
        }
    }
    public UILabel lableStatus;
    public UISprite spriteIcon;
    public bool hasActive = false;
    private bool isInit;
    public string iconName;

    public void FadeInCompleted()
    {
        OnClick();
    }

    /// <summary>
    /// Unlike CheckActive, reading this while locked also shows a floating tip with the button name
    /// and the required level, so the getter has a visible side effect.
    /// </summary>
    public virtual bool IsActive
    {
        get
        {
            if (!IsTest)
            {
                if (levelMin > 0 && UserConfig.UserLevel < levelMin)
                {
                    FactoryNGUI.ShowFloatTip(Txt.GetGreenTxt("[" + Txt.GetString(sButtonName) + "]") + Txt.GetString("FunctionNeedLevel") + levelMin + "!");
                    return false;
                }
            }

            return true;
        }
    }
    /// <summary>
    /// Does the same level test as IsActive but shows no tip and ignores IsTest.
    /// </summary>
    public bool CheckActive
    {
        get
        {
            return !(levelMin > 0 && UserConfig.UserLevel < levelMin);

        }
    }
    public string ButtonName
    {
        get
        {
            return Txt.GetString(sButtonName);
        }
    }
	void OnEnable()
	{
        if (lableStatus != null)
        {
            lableStatus.text = string.Empty;
        }
		UpdateInfo();
	}

	public void UpdateInfo()
	{

		// The icon name is taken only on the first call, so later "_d" names are built from the
		// original sprite name and not from a name already swapped.
		if( !isInit)
		{
			isInit = true;
			if(spriteIcon!=null) 
			{
				iconName = spriteIcon.spriteName;
			}
		}
        if (!IsTest)
        {
            
            // In the locked path the label and icon change and the method returns before hasActive
            // is set or the icon alpha is restored.
            if (levelMin > 0 && UserConfig.UserLevel < levelMin)
            {
                if (lableStatus != null)
                {
                    lableStatus.text = Txt.GetRedTxt("LV-" + levelMin);
                }
                UpdateSprite( true);
                return;
            }
        }
        UpdateSprite( false);
        MDebug.Log(name + ":Active!!!!!!!!!");
        hasActive = true;
        if (lableStatus != null)
        {
            lableStatus.text = string.Empty;
        }
        if(spriteIcon!=null)
        {
            spriteIcon.alpha =1;
        }
	
	}

    public void UpdateSprite( bool isDisable)
    {
        // The disabled look uses the same sprite name with "_d" added, so "bag" becomes "bag_d";
        // an empty iconName leaves the sprite unchanged.
        if(iconName.Length>0&&spriteIcon!=null)
        {
            spriteIcon.spriteName = isDisable?iconName+"_d":iconName;
        }
    }

    public virtual void UpdateStatus(bool flag, byte nums)
    {
        if (lableStatus == null)
            return;

        // When flag is true the label shows the level-up tip text; otherwise the label is cleared.
        lableStatus.text = flag ? Txt.GetLevelUpTipStr : string.Empty;
    }


    private void UpdateZhenInfo() { }

    /// <summary>
    /// Static and shared by every MGameButton: the panel opened most recently, which is closed when
    /// another button opens its own panel.
    /// </summary>
    public static GameObject goTargetCurrent;
    public bool IsKeepCurrent = false;
    public virtual bool OnClick()
    {
        if(target==null)
        {
            FactoryNGUI.ShowOKTip("NullFunction");
            return false;
        }
        if ( !IsTest&&!IsActive )
        {
            return false;
        }
        // Clicking a button whose panel is already visible returns false and changes nothing.
        if(target.activeSelf)
        {
            return false;
        }
       
        // 保护上一个菜单
        if (goTargetCurrent != null && !IsKeepCurrent)
        {
            // Setting IsKeepCurrent to true leaves the previous panel open under the new one.
            MNGUITools.DeActiveObject(goTargetCurrent);
        }
        bool isChanged = false;
        // target was inactive at the check above, so this normally activates it and leaves
        // isChanged false, which lets the panel request below run.
        if (!target.activeSelf)
        {
            MNGUITools.SetActive(target, true   );
        }
        else
        {
            isChanged = true;
        }

        // Recorded so that the next button clicked closes this panel.
        goTargetCurrent = target;
        if (isHiddenRoot)
        {
            HiddenMe();
        }
        // 升级引导要求刷新2级界面
        if (!isChanged)
        {
            // A panel with MUIRequestPanel fetches its data each time it is opened through a
            // button.
            MUIRequestPanel mpar = target.GetComponent<MUIRequestPanel>();
            if (mpar != null)
            {
                mpar.Request();
            }
        }

        return true;
    }

    /// <summary>
    /// 隐藏自己
    /// </summary>
    void HiddenMe()
    {
        // The root is hidden and then passed to backButton together with true.
        if (root != null)
        {
            NGUITools.SetActive(root, false);
        }

        if (backButton != null)
        {
            backButton.SetBackRoot(root, true);
        }
    }
    /// <summary>
    /// 隐藏对方状态
    /// </summary>
	public bool isHiddenRoot = true;

	public bool isInGame = true;
	/// <summary>
	/// 激活隐藏的节点
	/// </summary>
	public bool isActiveAllChildren = true;

	public GameObject goMoveBaseRoot;


}

/// <summary>
/// 打开只有一级菜单界面(最左下角按钮)
/// </summary>
public class MGameButtonMainUI : MGameButton
{
    /// <summary>
    /// Returns success without opening a panel or checking the level.
    /// </summary>
    public override bool OnClick()
    {
        return true;
    }
}

/*
 * Base behaviour for a selectable list row that reports clicks to a UISelected manager and shows
 * its state through its sprite. InitTransfer links the row to the manager found on its parent and
 * applies an initial state. OnClick on an enabled row hands the row to the manager, whose setter
 * flips Selected on the old and new rows. Selected then calls the overridable UpdateSelected,
 * which changes the sprite name or fades alpha.
 */
using UnityEngine;

/// <summary>
/// 表格列元素
/// </summary>
public class UITableRow : MonoBehaviour
{
    public bool isDisable = false;			//是否隐藏
    protected Vector3 scaleSpriteDefault;	//编辑器图片缩放比例
    /// <summary>
    /// Captured in InitTransfer from the selected sprite's scale, and restored by UITableRowRole
    /// when the row is selected.
    /// </summary>
    protected Vector3 scaleSpriteSelect;	//选后图片缩放比例 
    public string sTag = "0";				//表明字符串

    /// <summary>
    /// 是否默认显示，目前显示在界面前，而非后台运行的动态列表
    /// 适用于不是在 Enabe或awake 里实初始化的列表项，在那里已经做过初始化
    /// </summary>
    public bool isDefault = false;
    private bool isTabButton;
    private bool isInit;

    public string sSpriteNameSelected = string.Empty;
    public string sSpriteNameDefault = string.Empty;
    public UISprite uSpriteDefault;		//编辑器中  状态非选中 UISprite组件
    public UISprite uSpriteSelected;		//编辑器中  状态选中停留时 UISprite组件
    public UISelected uSelected;			//选择类管理器
    protected bool isSelected = false;	//选中状态，默认false
    private bool isUpdate;		//是否需要刷新列表

    public GameObject TweenTarget
            ;//切换动画播放物体

    /// <summary>
    /// 通过静态物体，实现【部分常用直接赋值的列表元素】初始化
    /// 常用于没有从动态列表创建的元素
    /// 对于是在属性赋值时,动态创建的动态列表，此方法无效
    /// 子类需要实现
    /// </summary>
    public void InitTransfer(bool isSelected)
    {
        if (uSelected == null)
        {
            // The manager is looked up only on the direct parent, so rows must sit directly under
            // the UISelected object unless uSelected is assigned.
            uSelected = this.transform.parent.GetComponent<UISelected>();
        }
        if (uSpriteDefault == null)
        {
            // Without a default sprite nothing is initialised, not even the selection state.
            return;
        }
        if (uSpriteSelected == null)
        {
            uSpriteSelected = uSpriteDefault;
        }

        this.scaleSpriteSelect = uSpriteSelected.transform.localScale;

        if (uSelected != null)
        {
            if (isSelected)
            {
                // Going through the manager deselects any previously selected row and notifies its
                // receivers; an unselected row only updates itself.
                uSelected.Selected = this;
            }
            else
            {
                Selected = false;
            }
        }
    }
    /// <summary>
    /// 设置或获取当前列表元素是否可用
    /// </summary>
    public bool Disable
    {
        get { return isDisable; }
        set
        {
            isDisable = value;
            if ( isDisable )
            {
                // A disabled row hides its selected sprite, and OnClick then ignores the row.
                MNGUITools.HiddenObject(uSpriteSelected.gameObject);
            }
            else
            {
                uSpriteDefault.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 创建动态元素时，初始化，触发打开当前页面的第一次动作;
    /// 此方法暂时无用
    /// </summary>
    /// <param name="isTemp"></param>
    public void Init(bool isTemp)
    {
    }
    /// <summary>
    /// 动态效果
    /// </summary>
    public virtual void OnClick()
    {
        if (Disable)
        {
            return;
        }

        if (uSelected != null)
        {
            uSelected.Selected = this;
        }
    }

    /// <summary>
    /// 获取背景精灵
    /// </summary>
    public UISprite SpriteBG
    {
        get
        {
            return uSpriteDefault;
        }
        set
        {
            this.uSpriteDefault = value;
        }
    }

    /// <summary>
    /// 选中接口,需要在子类进行实现
    /// </summary>
    public virtual bool Selected
    {
        set
        {
            this.isSelected = value;
            UpdateNow = true;
            UpdateSelected();
        }
        get
        {
            return isSelected;
        }
    }
    /// <summary>
    /// 是否每一帧刷新动态列表
    /// </summary>
    public bool UpdateNow
    {
        get { return isUpdate; }
        set
        {
            isUpdate = true;
        }
    }

    /// <summary>
    /// 更新选中状态
    /// </summary>
    public virtual void UpdateSelected()
    {
        if( TweenTarget==null )
        {
            // When no tween target is set, the default sprite's object is the one faded.
            TweenTarget = uSpriteDefault.gameObject;
        }
        uSpriteDefault.transform.localScale = Vector3.one;

        if (isSelected)
        {
            if (!string.IsNullOrEmpty(sSpriteNameSelected))
            {
                uSpriteDefault.spriteName = sSpriteNameSelected;
            }
            else
            {
                // With no sprite name configured, the state is shown by fading alpha over 0.2
                // seconds: to full opacity when selected and to 0.3 when not.
                TweenAlpha.Begin(TweenTarget, 0.2f, 1);
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(sSpriteNameDefault))
            {
                uSpriteDefault.spriteName = sSpriteNameDefault;
            }
            else
            {
                TweenAlpha.Begin(TweenTarget, 0.2f, 0.3f);
            }
        }
    }
}

/*
 * A row in a profession picker. Selecting it stores the profession parsed from sTag in a shared
 * static, builds a preview role from it and sends that role to transParent through ShowRole.
 */
using UnityEngine;

/// <summary>
/// 职业 选择模块 UITableRow
/// </summary>
public class UITableRowProfessor : UITableRow
{
    /// <summary>
    /// 当前选择的职业ID
    /// </summary>
    public static byte iProfessorCurrent = 0;

    /// <summary>
    /// 模型父类渲染
    /// </summary>
    public GameObject transParent;
    public UISlider uSlider;

    /// <summary>
    /// 渲染展示
    /// </summary>
    public GameObject goRole;

    /// <summary>
    /// 0 = 男性
    /// 1 = 女性
    /// </summary>
    public int iSex;
    /// <summary>
    /// 小标志图片
    /// </summary>
    public UISprite uSpriteIcon;

    /// <summary>
    /// 每一个职业对应的数组坐标,方便点击获取
    /// </summary>
    public static int GetFbxID
    {
        get
        {
            // The stored profession index is shifted by one, so sTag "2" gives 3.
            return iProfessorCurrent + 1;
        }
    }
    private void OnEnable()
    {
        // Re-runs InitTransfer each time the row is enabled, selecting it through the manager when
        // isDefault is set.
        InitTransfer(isDefault);
    }
    /// <summary>
    /// 选择当前控件
    /// </summary>
    public override bool Selected
    {
        get
        {
            return isSelected;
        }
        set
        {
            isSelected = value;
            UpdateSelected();

            if (isSelected)
            {
                // sTag must parse as a number from 0 to 255, otherwise byte.Parse throws before
                // the preview is built.
                iProfessorCurrent = byte.Parse(sTag);

                /* 自动生成管理色形象数据 */
                MRoleInfo roleInfo = MRoleInfo.CreatInfo(string.Empty, 0, 0, (short)GetFbxID);
                roleInfo.IsMainPlayer = true;

                short iFirst = 2;

                // Eleven equipment slots: the second slot is 1 and every other slot is 2.
                roleInfo.EquipID = new short[] { iFirst, 1, iFirst, iFirst, iFirst, iFirst, iFirst, iFirst, iFirst, iFirst, iFirst };
                transParent.SendMessage("ShowRole", roleInfo, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public override void OnClick()
    {
        base.OnClick();
    }
}

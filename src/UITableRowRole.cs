/*
 * A row that shows its state by scaling sprites instead of swapping names. When selected, the
 * selected sprite is shown at scaleSpriteSelect and the default sprite is shrunk to zero; when not
 * selected, the reverse applies. Disabled rows are left unchanged.
 */
using UnityEngine;

/// <summary>
/// 角色 选择模块UITableRow
/// </summary>
public class UITableRowRole : UITableRow
{
    public override void UpdateSelected()
    {
        if (this.Disable)
        {
            return;
        }
        if (!isSelected)
        {
            if (uSpriteDefault != null)
            {
                uSpriteDefault.transform.localScale = this.scaleSpriteDefault;
            }
            uSpriteSelected.transform.localScale = Vector3.zero;
        }
        else
        {
            if (uSpriteDefault != null)
            {
                uSpriteDefault.transform.localScale = Vector3.zero;
            }
            uSpriteSelected.transform.localScale = this.scaleSpriteSelect;
        }
    }
}

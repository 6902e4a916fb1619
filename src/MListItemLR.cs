using UnityEngine;

/// <summary>
/// List row with its own layout step, UILogic, which the row runs before handling a click.
/// </summary>
public class MListItemLR : MListItem
{
    public virtual void UILogic()
    {
    }
}

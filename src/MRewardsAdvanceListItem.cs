using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// Rewards block of an activity page (lucky player): shown once the activity's gift list has
/// come. (ItemGiftsList carries no readable member yet, so no item is listed.)
/// </summary>
public class MRewardsAdvanceListItem : MonoBehaviour
{
    public void SetItemObj(ItemGiftsList info)
    {
        MNGUITools.SetActive(gameObject, info != null);
    }
}

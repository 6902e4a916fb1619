using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// Slot of the hero recruit shop: recruits with the recruit item while the player holds some,
/// otherwise for gold.
/// </summary>
public class MXiaKeShop : MonoBehaviour
{
    public UILabel lableGold;
    public UILabel lableItemNums;
    public UITexture iconItem;
    public GameObject goGold;
    public GameObject goItem;

    public XiaKeShopInfo ShopInfo
    {
        set
        {
            bool useItem = value.Nums > 0;
            MNGUITools.SetActive(goGold, !useItem);
            MNGUITools.SetActive(goItem, useItem);
            lableGold.text = value.GoldNeed.ToString();
            lableItemNums.text = "x" + value.Nums;
            UIFactory.SetIconTex("PanelShop", value.IDItem, iconItem);
        }
    }
}

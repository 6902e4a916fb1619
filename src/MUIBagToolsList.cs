/*
 * Shows the player's tool bag sorted by item ID and handles its Use and Buy buttons. Use opens
 * another panel for the listed item IDs, some of them behind a player level check, and otherwise
 * asks the server to use the item. Buy sends an ItemBuyRequest for one unit. The replies, OnEnable
 * and UpdateItemInfo all end in UpdateBag.
 */
using UnityEngine;

using ProtoGameRespon;
using ProtoGameRequest;

public class MUIBagToolsList : MUIPanel
{ 
    /// <summary>
    /// Item behind the last Buy click; DealBuyItem floats the purchase from this item's icon, and
    /// reads IDItem from ibrRequest, which BuyRequest sets before sending.
    /// </summary>
    private  MBagItem goItemBuy;
    private  MBagItem goItemUse;
    public MUIList ListBag;
    public UILabel lableBagNums;
 
    private ItemBuyRequest  ibrRequest;
    public void OnEnable()
    {
        UpdateBag();
  
    }
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonUse"))
        {
            // The clicked button carries its list entry in MBTListItem.ObjInfo; the as cast gives
            // null if that entry is not an MBagItem.
            goItemUse      = go.GetComponent<MBTListItem>().ObjInfo as MBagItem;
            int idItemUse = goItemUse.itemInfo.IDItem;
            ProtoItem.ItemBagInfo mInfoUse = goItemUse.itemInfo.ItemInfo;
            // Listed IDs open a panel instead of consuming the item, and a level check returns
            // early with a tip showing the required level. For example, at level 15 the 7000012
            // case shows the level 16 limit and stops.
            switch (idItemUse)
            {
                case 7000012:
                    if (MDBFactory.Instance.XiaKePlayer.Level < 16)
                    {
                        UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(16));
                        return;
                    }
                    UIFactory.Instance.ShowHunYuShopPanel();
                    break;
                case 7000001:
                    UIFactory.ShowPanelRoleList();
                    break;
                case 7000002:
                    UIFactory.Instance.ShowGamePanel("PanelEquipList");
                    break;
                case 7000003:
                    if (MDBFactory.Instance.XiaKePlayer.Level < 5)
                    {
                        UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(5));
                        return;
                    }
                    UIFactory.Instance.ShowGamePanel("PanelShop");
                    break;
                case 7000020:
                    if (MDBFactory.Instance.XiaKePlayer.Level < 35)
                    {
                        UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(35));
                        return;
                    }
                    UIFactory.ShowPanelSoulGet();
                    break;
                case 7000019:
                    MChatMenu.ShowChatPanel();
                    break;
                case 7000021:
                case 7000022:
                case 7000023:
                case 7000024:
                    if (MDBFactory.Instance.XiaKePlayer.Level < 32)
                    {
                        UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(32));
                        return;
                    }
                    UIFactory.ShowPanelFashion();
                    break;
                case 7000037:
                case 7000038:
                case 7000039:
                case 7000041:
                case 7000042:
                    UIFactory.Instance.FloatTweenTxt(Txt.GetString("JiaYuanName10"));
                    break;
                case 7000027:
                case 7000028:
                case 7000029:
                case 7000030:
                    if (MDBFactory.Instance.XiaKePlayer.Level < 40)
                    {
                        UIFactory.Instance.FloatTip(Txt.GetLevelLimitError(40));
                        return;
                    }
                    UIFactory.ShowPanelPet();
                    break;
                default:
                    // Any other ID is used on the server. With 2 or more in the bag the quantity
                    // picker opens; a single item is sent at once as a use of 1, and DealUseItem
                    // handles the reply.
                    MDBFactory.Instance.PlayerInfo.IsShowUpdate = true;
                    if (goItemUse.itemInfo.Nums>= 2)
                    {
                        UIFactory.Instance.ShowItemUseNumsPanel(goItemUse.itemInfo.IDItem);
                    }
                    else
                    {
                        MSocketService.Instance.SendItemUseRequest(goItemUse.itemInfo.IDItem, 1, DealUseItem);
                    }
                    break;
            }
        }
        else  if (UIFactory.IsClick(go, "ButtonBuy"))
        {
            goItemBuy = go.GetComponent<MBTListItem>().ObjInfo as MBagItem;              
            BuyRequest(goItemBuy.itemInfo.IDItem, 1);
        }
    }
    void DealUseItem(MPacketRespon res)
    {
        UpdateBag();
        UIFactory.Instance.HiddenWaitBar();
    }
    /// <summary>
    /// Removes the first bag entry locally and redraws without sending anything; on an empty list
    /// RemoveAt throws.
    /// </summary>
    public void  DelTest()
    {
        MDBFactory.Instance.BagItems.ListItemBag.RemoveAt(0);
        UpdateBag();
    }
    public void BuyRequest(int idItem, int nums)
    {
        ibrRequest = new ItemBuyRequest();
        ibrRequest.Nums     = nums;
        ibrRequest.IDItem   = idItem;
        ibrRequest.ProtoCMD = CommandID.BuyItem;
        MSocketService.Instance.SendProBuf(ibrRequest, DealBuyItem);
    }
    /// <summary>
    /// After redrawing, floats item IDItem with a count of 1 from the bought row's icon, then plays
    /// the buy sound.
    /// </summary>
    void DealBuyItem(MPacketRespon res)
    {
        
        UpdateBag();
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.FloatItemNeed(ibrRequest.IDItem, 1, null, goItemBuy.ItemBase.gameObject);
        PublicAudioPlayer.PlaySound("battle_buy");
    }
    /// <summary>
    /// Orders entries by ascending IDItem, so 7000002 comes before 7000012; both arguments are cast
    /// to MItemToolsInfo.
    /// </summary>
    int SortByPrice(object a, object b)
    {
        MItemToolsInfo m1 = a as MItemToolsInfo;
        MItemToolsInfo m2 = b as MItemToolsInfo;
        return m1.IDItem.CompareTo(m2.IDItem);
    }
    public override void UpdateItemInfo()
    {
        UpdateBag();
    }
    /// <summary>
    /// Sorts the shared MDBFactory list in place, so other readers of ListItemBag see the new
    /// order. The label shows the number of entries, not their summed quantities.
    /// </summary>
    public void UpdateBag()
    {
        MDBFactory.Instance.BagItems.ListItemBag.Sort(SortByPrice);
        ListBag.UpdateList(MDBFactory.Instance.BagItems.ListItemBag);
        lableBagNums.text = MDBFactory.Instance.BagItems.ListItemBag.Count.ToString();
    }
}

using ProtoGameRespon;

/// <summary>
/// 时装 (PanelFashion): the player's fashion outfits; the icons of its list call back here.
/// </summary>
public class MUIFashionPanel : MUIPanel
{
    /// <summary>
    /// The outfit selected in the list.
    /// </summary>
    public MEquipAdvanceInfo MyEquipAdvanceInfo;

    /// <summary>
    /// The essence item picked in the level-up list.
    /// </summary>
    public ProtoItem.ItemBagInfo MyJingHuaInfo;

    public void OnClickIcon(MEquipAdvanceInfo info)
    {
        MyEquipAdvanceInfo = info;
    }

    public void OnClickIcon(ProtoItem.ItemBagInfo info)
    {
        MyJingHuaInfo = info;
    }
}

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

    public void OnClickIcon(MEquipAdvanceInfo info)
    {
        MyEquipAdvanceInfo = info;
    }
}

using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// One stage of the chapter's level list (PanelLevelList): its name and the attempts left. A
/// click goes to the list panel, which opens the stage's difficulty panel with this item.
/// </summary>
public class MLevelItem : MListItem
{
    public static string ModuleName = "mlevelitem_lua";

    public PveStageInfo StageInfo;
    public UILabel lableTimes;

    /// <summary>
    /// obj is a PveStageInfo. A fresh copy of the same stage (after a refresh reply) that has no
    /// table record yet keeps the one the previous copy had.
    /// </summary>
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj))
            return;

        PveStageInfo info = obj as PveStageInfo;
        if (info != null && info.StageInfo == null && StageInfo != null && StageInfo.StageID == info.StageID)
        {
            info.StageInfo = StageInfo.StageInfo;
        }
        StageInfo = info;
        if (lableTitle != null)
        {
            lableTitle.text = StageInfo.StageInfo != null ? StageInfo.StageInfo.Name : StageInfo.StageID.ToString();
        }
        if (lableTimes != null)
        {
            lableTimes.text = StageInfo.TimesLeft.ToString();
        }
        base.SetItemObj(obj);
    }
}

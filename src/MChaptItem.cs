using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// One chapter of the chapter list (PanelChaptList): its number and its icon. A click goes to the
/// list panel, which opens the chapter's levels.
/// </summary>
public class MChaptItem : MListItem
{
    public static string ModuleName = "mchaptitem_lua";

    public ChapterClientInfo ChaptInfo;
    public UITexture texChapt;

    /// <summary>
    /// obj is a ChapterClientInfo.
    /// </summary>
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj))
            return;

        ChaptInfo = obj as ChapterClientInfo;
        if (lableTitle != null)
        {
            lableTitle.text = ChaptInfo.CInfo.ID.ToString();
        }
        UIFactory.SetChaptIcon("PanelChaptList", ChaptInfo.CInfo.ID, texChapt);
        base.SetItemObj(obj);
    }
}

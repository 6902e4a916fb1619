/*
 * Displays one list entry bound to an MEquipAdvanceInfo: an icon texture, a background that is
 * full-colour when IsActive and grey otherwise, and ObjZhen shown only when IsEquip. Every entry
 * point first passes the call to a Lua function named ModuleName plus the method name. It returns
 * early when that call reports true. SetItemObj must run before OnClick, because a click forwards
 * the stored info to the parent MUIFashionPanel's OnClickIcon.
 */
using UnityEngine;
using ProtoBuf;

public class MFashionIconItem : MListItemLR
{
    public ProtoGameRespon.MEquipAdvanceInfo EquipAdvanceInfo;

    public UITexture DaXiaIcon;
    public UISprite IconBG;
    public GameObject ObjZhen;

    public int Num;

    public static string ModuleName = "mfashioniconitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] {
                gameObject,
                obj
            }))
        {
            return;
        }
        EquipAdvanceInfo = obj as ProtoGameRespon.MEquipAdvanceInfo;
        MUIXiaKePeiYangPanel kp = PanelParent as MUIXiaKePeiYangPanel;

        UIFactory.SetIconTex(PanelParent.name, EquipAdvanceInfo.IconID, DaXiaIcon);

        if (EquipAdvanceInfo.IsActive)
        {
            MNGUITools.SetNormalColor(DaXiaIcon.GetComponent<UIWidget>());
            MNGUITools.SetNormalColor(IconBG.GetComponent<UIWidget>());
            // The sprite name is the prefix plus the quality, so Quality 3 selects "bg-ql0-3". An
            // inactive entry keeps its previous sprite and is only greyed.
            IconBG.spriteName = "bg-ql0-" + EquipAdvanceInfo.ItemInfo.Quality;
        }
        else
        {
            MNGUITools.SetGrayColor(DaXiaIcon.GetComponent<UIWidget>());
            MNGUITools.SetGrayColor(IconBG.GetComponent<UIWidget>());
        }
        if (EquipAdvanceInfo.IsEquip)
        {
            MNGUITools.SetActive(ObjZhen, true);
        }
        else
        {
            MNGUITools.SetActive(ObjZhen, false);
        }
        // The object is activated only after every widget has been set.
        MNGUITools.ActiveObject(gameObject);

    }

    /// <summary>
    /// Without a Lua handler this method does nothing.
    /// </summary>
    public virtual void UpdateObj()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateObj", new object[] {
                gameObject
            }))
        {
            return;
        }
    }

    public void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] {
                gameObject
            }))
        {
            return;
        }
        UILogic();
        MUIFashionPanel kp = PanelParent as MUIFashionPanel;
        kp.OnClickIcon(EquipAdvanceInfo);
    }
    void OnPress(bool isPressed)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnPress", new object[] {
                gameObject,
                isPressed
            }))
        {
            return;
        }
        if (isPressed)
        {
            // While pressed, alpha fades to 0.2 over 0.2 seconds. On release it fades back to 1.
            TweenAlpha.Begin(gameObject, 0.2f, 0.2f);
        }
        else
        {
            TweenAlpha.Begin(gameObject, 0.2f, 1f);
        }
    }
}

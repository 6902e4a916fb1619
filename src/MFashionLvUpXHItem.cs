/*
 * Shows one bag item from an ItemBagInfo: its count, a localized label followed by "+" and
 * PropValue, its icon and a quality background. A click passes the item to the parent
 * MUIFashionPanel when the count is positive. Otherwise it shows the item info panel. Each method
 * first defers to a Lua handler named from ModuleName.
 */
using UnityEngine;
using ProtoBuf;

public class MFashionLvUpXHItem : MListItem
{
    public ProtoItem.ItemBagInfo JingHuaInfo;

    public UITexture JingHuaIcon;
    public UISprite IconBG;
    public UILabel TxtNum;
    public UILabel TxtValue;

    public static string ModuleName = "mfashionlvupxhitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] {
                gameObject,
                obj
            }))
        {
            return;
        }
        JingHuaInfo = obj as ProtoItem.ItemBagInfo;
        TxtNum.text = JingHuaInfo.Nums.ToString();
        // With PropValue 20 the label reads the "PanelFashion1" text followed by "+20".
        TxtValue.text = Txt.GetString("PanelFashion1")+"+"+ JingHuaInfo.PropValue;

        UIFactory.SetIconTex(PanelParent.name, JingHuaInfo.ID, JingHuaIcon);
        IconBG.spriteName = "bg-ql0-" + JingHuaInfo.Quality;

        base.SetItemObj(obj);
    }

    public virtual void UpdateObj()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateObj", new object[] {
                gameObject
            }))
        {
            return;
        }
    }

    void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] {
                gameObject
            }))
        {
            return;
        }
        // A count of zero or less opens the info panel instead of forwarding the item.
        if (JingHuaInfo.Nums > 0)
        {
            MUIFashionPanel kp = PanelParent as MUIFashionPanel;
            kp.OnClickIcon(JingHuaInfo);
        }
        else
        {
            UIFactory.Instance.ShowItemInfoPanel(JingHuaInfo);
        }
    }
}

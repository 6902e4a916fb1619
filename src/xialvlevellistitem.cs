/*
 * Fills one row of a level table from a XiaLvLevelItem: the level, the name, the required value
 * and the attribute bonus text.
 */
using UnityEngine;
using ProtoItem;
public class XiaLvLevelListItem : MListItem
{
    public UILabel level;//等级
    public UILabel name;//亲密名称
    public UILabel yuanfen;//要求亲密
    public UILabel increase;//属性加成

    public ProtoItem.XiaLvLevelItem mInfo;

    public static string ModuleName = "xialvlevellistitem_lua";

    public override void SetItemObj(System.Object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { gameObject, obj })) return;
        mInfo = obj as ProtoItem.XiaLvLevelItem;
        // Here the base call comes before the labels are set. An obj that is not a XiaLvLevelItem
        // makes mInfo null, and the next line throws.
        base.SetItemObj(obj);
        level.text = mInfo.Level.ToString();
        name.text = mInfo.Name;
        yuanfen.text = mInfo.FateValue.ToString();
        increase.text = mInfo.AttributeAdd;
    }
}

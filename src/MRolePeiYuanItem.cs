/*
 * Fills one list entry from a numeric ID. The name and description come from GetPeiyuanInfo. The
 * description is colored open only when the current role is on the team and already has this ID
 * active. The entry's target IDs become "ID_bool" strings for the inner icon list, and the list's
 * size then sets this entry's height. A Lua handler may take the call over first.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;
public class MRolePeiYuanItem : MListItem
{
    static public string ModuleName = "mrolepeiyuanitem_lua";
    public MUIList MyIconList;
    public UILabel PYName;
    public UILabel PYDes;

   public int PYID;
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj })) return;

        // obj must parse as an int; the ID is kept in PYID for the rest of the method.
        PYID = int.Parse(obj.ToString());
        PYName.text = MDBFactory.Instance.GetPeiyuanInfo(PYID).Name;
        if (MDBFactory.Instance.XiaKeInfoTemp != null)
        {
            if (MDBFactory.Instance.XiaKeInfoTemp.IsUsed)
            {
                if (MDBFactory.Instance.TeamList.GetPosInfoXK(MDBFactory.Instance.XiaKeInfoTemp.XiakeInfo.ID) != null)//判断下阵武将培育使用状态
                {
                    // The closed color is written first and replaced by the open color when any
                    // SkillPeiYuanActive entry equals PYID; every other path leaves it closed.
                    PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc, false);
                    if (MDBFactory.Instance.TeamList.GetPosInfoXK(MDBFactory.Instance.XiaKeInfoTemp.XiakeInfo.ID).SkillPeiYuanActive!=null)//判断下阵武将是否拥有培育技能
                    {
                        for (int i = 0; i < MDBFactory.Instance.TeamList.GetPosInfoXK(MDBFactory.Instance.XiaKeInfoTemp.XiakeInfo.ID).SkillPeiYuanActive.Length; i++)
                        {

                            if (MDBFactory.Instance.TeamList.GetPosInfoXK(MDBFactory.Instance.XiaKeInfoTemp.XiakeInfo.ID).SkillPeiYuanActive[i] == PYID)//服务器下阵武将是否存在相同培育
                            {
                                PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc,true);
                            }
                        }
                    }
                    else
                    {
                        PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc, false);
                
                    }
                }
                else
                {
                    PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc, false);
                }
            }
            else
            {
                PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc, false);
            }
        }
        else
        {
            PYDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetPeiyuanInfo(PYID).Desc, false);
        }

        List<object> IconList = new List<object>();
        // Each TargetIDActive entry splits into a group of IDs. The first ID of a group is tagged
        // "_false" and the rest "_true"; for example, the group 1001, 1002, 1003 gives
        // "1001_false", "1002_true" and "1003_true".
        for (int i = 0; i < MDBFactory.Instance.GetPeiyuanInfo(PYID).TargetIDActive.Length; i++)
        {
            System.Collections.Generic.List<int> intlist = ProtoItem.PeiYuanInfo.TargetIDActiveSplit(MDBFactory.Instance.GetPeiyuanInfo(PYID).TargetIDActive[i]);
            for (int j = 0; j < intlist.Count; j++)
            {
                string useed = j > 0 ? "_true" : "_false";
                IconList.Add(intlist[j] + useed);
            }
        }
        MyIconList.UpdateList(IconList);
        // 6 to 10 icons give height 230 with the description at y -213. More than 10 give height
        // 320 at y -303. 5 or fewer leave both unchanged.
        if (IconList.Count > 5 && IconList.Count < 11)
        {
            GetComponent<UISprite>().height = 230;
            PYDes.transform.localPosition = new Vector3(PYDes.transform.localPosition.x, -213f, PYDes.transform.localPosition.z);
        }
        if (IconList.Count > 10)
        {
            GetComponent<UISprite>().height = 320;
            PYDes.transform.localPosition = new Vector3(PYDes.transform.localPosition.x, -303f, PYDes.transform.localPosition.z);
        }
        // Activated last, after content and size are set.
        MNGUITools.ActiveObject(gameObject);

    }
}

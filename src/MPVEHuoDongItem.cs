using UnityEngine;

/// <summary>
/// Row of the PVE activity list. An activity is named by its id through the string table
/// ("HuoDong&lt;id&gt;").
/// </summary>
public class MPVEHuoDongItem : MListItem
{
    public class HuoDongItem
    {
        public int ID;

        public string Name
        {
            get { return Txt.GetString("HuoDong" + ID); }
        }
    }

    /// <summary>
    /// The tower trial (activity 2, as its battle start request sends).
    /// </summary>
    public static readonly HuoDongItem HuodonTower = new HuoDongItem { ID = 2 };

    public override void SetItemObj(object obj)
    {
        HuoDongItem info = obj as HuoDongItem;
        lableTitle.text = info.Name;
        base.SetItemObj(obj);
    }
}

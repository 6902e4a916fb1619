/*
 * Holds one item's id, counts, display data and levels; the subclasses add no members and only
 * give items a distinct type. ConverToItemBaseList turns a packed item string into items carrying
 * only ID and Nums. Clone copies part of an item into a new MBaseItem. MDBItemXiake also builds an
 * adjusted copy of a base record held by MDBFactory.
 */
using System;
using System.Collections.Generic;

/**
 *物品基类
 */
public class MDBItem
{
    private int iNums;
    private int iUserNums;
    private int iId;
    private string sDesc;
    private short sIcon;
    private int iPrice;
    private byte bQuality;
    private short sLevel;
    private short sLevelBig;
    private short sLevelBase;
    public string sName = string.Empty;

    public MDBItem()
    {

    }

    /**添加后的数量*/
    public int Nums
    {
        get { return iNums; }
        set { iNums = value; }
    }

    /**持有数量*/
    public String NumsToString
    {
        get
        {
            // Shows the held count NumsUser, not Nums, capped for display: 100 gives "99+", 99
            // gives "99".
            if(iUserNums > 99)
               return "99+";
            return iUserNums + "";
        }
    }

    /**持有数量*/
    public int NumsUser
    {
        get { return iUserNums; }
        set { iUserNums = value; }
    }

    /**物品编号*/
    public int ID
    {
        get { return iId; }
        set { iId = value; }
    }

    /**名称*/
    public string Name
    {
        get { return sName; }
        set { sName = value; }
    }

    /**描述*/
    public string Desc
    {
        get { return sDesc; }
        set { sDesc = value; }
    }

    /**图标ID*/
    public short Icon
    {
        get { return sIcon; }
        set { sIcon = value; }
    }

    /**价格*/
    public int Price
    {
        get { return iPrice; }
        set { iPrice = value; }
    }

    public int Quality
    {
        get { return bQuality; }
        // Stored in a byte, so values wrap: setting 300 reads back as 44, and -1 as 255.
        set { bQuality = (byte)value; }
    }

    public int Level
    {
        get { return sLevel; }
        // Stored in a short, so setting 40000 reads back as -25536; LevelBig and LevelBase wrap
        // the same way.
        set { sLevel = (short)value; }
    }

    public int LevelBig
    {
        get { return sLevelBig; }
        set { sLevelBig = (short)value; }
    }

    public int LevelBase
    {
        get { return sLevelBase; }
        set { sLevelBase = (short)value; }
    }

    public virtual MBaseItem Clone
    {
        get
        {
            // Quality, Level, LevelBig and LevelBase are not carried over, and each read of this
            // property builds a new object.
            MBaseItem bb = new MBaseItem();
            bb.ID = ID;
            bb.Name = Name;
            bb.Icon = Icon;
            bb.Desc = Desc;
            bb.Nums = Nums;
            bb.NumsUser = NumsUser;
            bb.Price = Price;
            return bb;
        }
    }

    public static MDBItem[] ConverToItemBaseList(string itemStr)
    {
        // Null or empty input returns null rather than an empty array.
        if (itemStr == null || itemStr.Length <= 0)
            return null;
        string[] item = MNGUITools.SplitString(itemStr, "&");
        List<MDBItem> ib = new List<MDBItem>(0);
        foreach (string ts in item)
        {
            // If SplitString returns the text between separators, "101_3&205_1" gives items (ID
            // 101, Nums 3) and (ID 205, Nums 1). A piece yielding fewer than two parts throws
            // IndexOutOfRangeException, and int.Parse throws FormatException on non-numeric parts.
            string[] tr = MNGUITools.SplitString(ts, "_");
            MDBItem tvv = new MDBItem();
            tvv.ID = int.Parse(tr[0]);
            tvv.Nums = int.Parse(tr[1]);
            ib.Add(tvv);
        }
        return ib.ToArray();
    }

    public override string ToString()
    {
        // Produces text like "7=Sword:3/5 icon:12" for ID 7, Name Sword, Nums 3, NumsUser 5 and
        // Icon 12.
        return ID + "=" + Name + ":" + Nums + "/" + NumsUser+ " icon:" + Icon;
    }
}


public class MDBItemBaowu : MDBItem
{
        
    public MDBItemBaowu():base()
    {
        
    }
}

public class MDBItemEquip : MDBItem
{ 
    public MDBItemEquip()
        : base()
    { 
    }
}

public class MDBItemGoods : MDBItem
{ 
    public MDBItemGoods()
        : base()
    { 
    }
}

public class MDBItemXiake : MDBItem
{
    public MDBItemXiake()
        : base()
    {
    }

    public static ProtoItem.XiaKeBaseInfo CreatItemClone(int id)
    {
        ProtoItem.XiaKeBaseInfo item = MDBFactory.Instance.GetXiakeBaseInfo(id);
        if (item == null)
            return null;
        // PropValue is set on the object returned by Clone, to a new array of four 10s; a missing
        // factory record returns null above.
        var nItem = item.Clone();
        nItem.PropValue = new int[] { 10, 10, 10, 10 };
        return nItem;
    }
}

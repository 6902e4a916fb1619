/*
 * Parses MChengJiuInfo entries from a binary stream and shows each one as an MChengJiu row cloned
 * from goTemple under this grid. ReadList builds the list and passes it to UpdateList, which calls
 * UpdateGrid with true and raises isUpdate. The next LateUpdate adds one child per entry and
 * refreshes the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class MChengJiuList : MBaseList
{
    List<MChengJiuInfo> rewardsList;

    public MChengJiuList()
    {
    }

    public void UpdateList(List<MChengJiuInfo> list)
    {
        MNGUITools.UpdateGrid(gameObject, true);
        rewardsList = list;
        isUpdate = true;
    }

    /// <summary>
    /// Building the children waits for LateUpdate, so if UpdateList runs twice in one frame only
    /// the second list is built.
    /// </summary>
    void LateUpdate()
    {
        if (!isUpdate)
        {
            return;
        }

        isUpdate = false;

        foreach (MChengJiuInfo item in rewardsList)
        {
            GameObject go = NGUITools.AddChild(gameObject, goTemple);
            MChengJiu mb = go.GetComponent<MChengJiu>();
            mb.Info = item;
        }

        MNGUITools.UpdateGrid(gameObject);
    }

    public void ReadList(MBinaryReader br)
    {
        List<MChengJiuInfo> list = new List<MChengJiuInfo>(0);
        // A single byte gives the count, so there are at most 255 entries, and each entry's fields
        // must be read in this exact order.
        byte len = br.ReadByte();
        for (int i = 0; i < len; ++i)
        {
            MChengJiuInfo info = new MChengJiuInfo();
            info.ID = br.ReadShort();
            info.Name = br.ReadMUTF();
            info.IsOpen = br.ReadBoolean();
            info.FunctionID = br.ReadByte();
            info.Nums = br.ReadByte();
            info.NumsMax = br.ReadByte();
            info.Money = br.ReadInt();
            info.Exp = br.ReadInt();
            info.LingYun = br.ReadInt();
            info.ShengWang = br.ReadInt();
            info.IsDone = br.ReadBoolean();
            list.Add(info);
            MDebug.Log(info.IsDone + ":" + info.IsOpen + ":" + info.Name);
        }

        UpdateList(list);
    }
}

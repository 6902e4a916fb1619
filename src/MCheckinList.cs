using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Check-in calendar of the legacy check-in screen: one MBTCheckIn day button per day of the
/// month, cloned from goTemple. Days already checked in are disabled.
/// </summary>
public class MCheckinList : MBaseList
{
    List<bool> listChecked;

    /// <summary>
    /// Reads the calendar: a one-byte day count, then one byte per day (0 = not checked in).
    /// The rows are built in the next LateUpdate.
    /// </summary>
    public void ReadList(MBinaryReader br)
    {
        List<bool> list = new List<bool>(0);
        byte len = br.ReadByte();
        for (int i = 0; i < len; ++i)
        {
            list.Add(br.ReadByte() != 0);
        }

        MNGUITools.UpdateGrid(gameObject, true);
        listChecked = list;
        isUpdate = true;
    }

    void LateUpdate()
    {
        if (!isUpdate)
        {
            return;
        }

        isUpdate = false;

        for (int i = 0; i < listChecked.Count; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, goTemple);
            MBTCheckIn day = go.GetComponent<MBTCheckIn>();
            if (day == null)
            {
                day = go.AddComponent<MBTCheckIn>();
            }
            // Days are 1-based like the reward indexes.
            day.Index = i + 1;
            if (day.lableTitle != null)
            {
                day.lableTitle.text = (i + 1).ToString();
            }
            day.IsDisable = listChecked[i];
        }

        MNGUITools.UpdateGrid(gameObject);
    }
}

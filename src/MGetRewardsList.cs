/*
 * Parses reward entries from a binary stream and shows each one as an MGetRewards row under this
 * grid. UpdateList flags the change, and the rows are built in the next LateUpdate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MGetRewardsList : MBaseList
{
    List<MRewardsInfo> rewardsList;

    public MGetRewardsList()
    {
    }

    public void UpdateList(List<MRewardsInfo> list)
    {
        MNGUITools.UpdateGrid(gameObject, true);
        rewardsList = list;
        isUpdate = true;
    }

    void LateUpdate()
    {
        if (!isUpdate)
        {
            return;
        }

        isUpdate = false;

        foreach (MRewardsInfo item in rewardsList)
        {
            GameObject go = NGUITools.AddChild(gameObject, goTemple);
            MGetRewards mb = go.GetComponent<MGetRewards>();
            mb.Rewards = item;
        }

        MNGUITools.UpdateGrid(gameObject);
    }

    public void ReadList(MBinaryReader br)
    {
        byte len = br.ReadByte();
        MDebug.Log("GetRewardsLen:" + len);
        List<MRewardsInfo> list = new List<MRewardsInfo>(0);
        for (int i = 0; i < len; ++i)
        {
            MRewardsInfo rewards = new MRewardsInfo();
            rewards.Name = br.ReadMUTF();
            // Index is the entry's 1-based position in the stream, so the third entry gets 3, and
            // MGetRewards later passes it on to MBTCheckIn.
            rewards.Index = i + 1;
            rewards.ShenWang = br.ReadInt();
            rewards.Money = br.ReadInt();
            rewards.Tili = br.ReadInt();
         
            // A zero byte marks the entry as locked, and any other value leaves it unlocked.
            rewards.IsLock = br.ReadByte() == 0;

            list.Add(rewards);
        }

        UpdateList(list);
    }
}

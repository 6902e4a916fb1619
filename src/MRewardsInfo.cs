/*
 * Plain data record for one reward entry, filled in by MGetRewardsList.ReadList.
 */
using UnityEngine;
using System;

public class MRewardsInfo
{
    public string Name;
    public int Money;
    public int ShenWang;
    public int Tili;
    public bool IsLock;
    public bool IsGet;

    private int iIndex;
    public int Index
    {
        get {
            return iIndex; 
        }
        // Each assignment is also logged through MDebug.
        set {
            iIndex = value;
            MDebug.Log("Index:" + value);
        }
    }
}

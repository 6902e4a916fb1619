/*
 * Declares an MBaseList subclass that holds an array of MBTGetTaskDayRewards.
 */
using UnityEngine;

public class MGetTaskDayRewardsList : MBaseList
{
    MBTGetTaskDayRewards[] mbts;
   
    public MGetTaskDayRewardsList()
    {
    }

    public void UpdateList()
    {

    }


    public void UpdateStatus()
    {
    }
}

/*
 * Fills ListInfo with the 100 boxed integers 0..99 and hands them to MyList in one UpdateList
 * call, with IsOk as the callback.
 */
using System.Collections.Generic;
using ProtoErrorCode;
using UnityEngine;

public class LKListTest : MonoBehaviour
{
    LoopScrollView_ZX m_scrollView;
    
    void Start()
    {
     
       
        for (int i = 0; i < 100; i++)
        {
            ListInfo.Add(i);
        }
        MyList.UpdateList(ListInfo, IsOk);


    }
    List<object> ListInfo = new List<object>();

    public MUIList MyList;

    void IsOk()
    {

    }
    void OnClickTest(GameObject go,int i)
    {
        MDebug.Log(go.name + "," + i);
        
    }
    
}

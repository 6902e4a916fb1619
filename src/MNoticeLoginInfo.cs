/*
 * A plain holder for one login notice's title, body text and display index. Title and Desc only
 * store and return their backing fields.
 */
using UnityEngine;

public class MNoticeLoginInfo : MonoBehaviour {

    private string sTitle;
    public int Index;
    public string Title
    {
        get
        {
            return sTitle;
        }
        set 
        {
            sTitle = value;
        }
    }




    private string sDesc;
    public string Desc
    {
        get 
        {
            return sDesc;
        }
        set 
        {
            sDesc = value;
        }
    }
}

/*
 * Holds an NGUI label reference and a line count that callers store and read.
 */
using UnityEngine;

public class MUILabel : MonoBehaviour 
{
    public UILabel labelBase;

    private int iLineCount;

    public int LineCount
    {
        get { return iLineCount; }        
        set{iLineCount = value;}
    }

    public void CalculateLine()
    {
        UILabel label = labelBase;

        UIFont uFont = label.font;
        
        string sPrint = string.Empty;                
    }
}

using UnityEngine;

/// <summary>
/// Row of the help list: a title and its text.
/// </summary>
public class MHelp : MonoBehaviour
{
    public UILabel lableTitle;
    public UILabel lableDesc;

    public MHelpInfo HelpInfo
    {
        set
        {
            lableTitle.text = value.Title;
            lableDesc.text = value.Desc;
        }
    }
}

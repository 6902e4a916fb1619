/*
 * A collapsible notice entry. SetItemObj splits the notice Desc on "&" into a short part and a
 * full part, shows the short part, and sizes the background to fit the label. OpenList and
 * CloseList swap the label between the two parts and rotate the arrow. Both then hand the stored
 * info back to the base item again.
 */
using UnityEngine;



public class MNoticeListItem : MListItem
{
    public UILabel title;
    public UILabel desc;
    public UISprite spriteBG;
    public UISprite spriteArrow;
    public UISprite spriteTitle;


    private string sDescTitle;
    private string sDesc;
    public bool IsOpen;


    public ProtoGameRespon.GameNoticeInfo mInfo;

    public override void SetItemObj(object obj)
    {
        mInfo = obj as ProtoGameRespon.GameNoticeInfo;
        string[] temp = MNGUITools.SplitString(mInfo.Desc, "&");
        sDescTitle = temp[0];
        // When the split yields only one piece, the expanded text equals the collapsed text, so
        // opening the item shows nothing new.
        if (temp.Length <= 1)
        {
            sDesc = sDescTitle;
        }
        else
        {
            sDesc = temp[1];
        }
        UpdateInfo();
        base.SetItemObj(obj);
    }


    public void UpdateInfo()
    {
        title.text = mInfo.Title;
        desc.text = MNGUITools.GetNextLineStr(sDescTitle);
        UpdateBG();
    }
    private void UpdateBG()
    {
        // The background is kept 45 pixels taller than the description label, so it has to be
        // recomputed after every text change.
        spriteBG.height = desc.height+45;
    }

    public void OpenList()
    {
        IsOpen = true;
        desc.text = MNGUITools.GetNextLineStr(sDesc);
        UpdateBG();
        spriteArrow.transform.localEulerAngles = new Vector3(0, 0, -90f);
        base.SetItemObj(mInfo);
    }

    public void CloseList()
    {
        IsOpen = false;
        desc.text = MNGUITools.GetNextLineStr(sDescTitle);
        UpdateBG();
        spriteArrow.transform.localEulerAngles = Vector3.zero;
        base.SetItemObj(mInfo);
    }
}

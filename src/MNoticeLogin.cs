/*
 * Shows one login notice. Setting Info fills the title label and the index label, and through Desc
 * fills the body. Desc then stretches the background sprite to the height of the body text.
 */
using UnityEngine;

public class MNoticeLogin : MonoBehaviour {

	public UILabel title;
    public UILabel desc;
    public UISprite spriteBG;
    public GameObject goTween;
    public UILabel lableIndex;

    public string Tile
    {
        set 
        {
            title.text = value;
        }
    }

    private MNoticeLoginInfo mInfo;
    public MNoticeLoginInfo Info
    {
        set 
        {
            mInfo = value;
            Tile = mInfo.Title;
            Desc =MNGUITools.GetNextLineStr( mInfo.Desc);
            lableIndex.text = mInfo.Index.ToString();
        }
    }

    public string Desc
    {
        set 
        {
            desc.text = value;
            MNGUITools.ShowObject(goTween);
            NGUITools.AddWidgetCollider(goTween);
            MNGUITools.HiddenObject(goTween);
            // The height is the label's relativeSize.y times its font size, and the background's y
            // scale gets 4 added. For example, 3 × 20 = 60 gives a y scale of 64.
            float fHeight = desc.relativeSize.y*desc.font.size;
            spriteBG.transform.localScale = new Vector3(spriteBG.transform.localScale.x, fHeight+4, 1);
            MNGUITools.DeActiveObject(goTween);

        }
    }
}

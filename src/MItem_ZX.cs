/*
 * Fills one list item from a numeric object. The number picks an icon texture and is written into
 * most labels. Its parity decides which badges and the school background show, and the item is
 * then activated.
 */
using UnityEngine;

public class MItem_ZX : MListItem
{
    public UILabel TxtLevel;
    public UILabel TxtLevelBig;
    public UILabel TxtLevelBase;
    public UILabel TxtName;
    public UISprite BGSchool;
    public UILabel YSZ;
    public UILabel TxtAtk;
    public GameObject BTStr;
    public GameObject BTBig;

    public UISprite spriteItemBG;
    public UISprite spriteItemBG1;
    public UITexture mIcon;

    public override void SetItemObj(object obj)
    {
        // The icon is loaded from Resources by path; for example, obj 7 loads
        // "Atlases/GameIcon/xk/r-7". A missing asset leaves the texture null.
        mIcon.mainTexture = Resources.Load("Atlases/GameIcon/xk/r-" + obj.ToString()) as Texture;
        // Both background sprites are set only when the first one is assigned.
        if (spriteItemBG != null)
        {
            spriteItemBG.spriteName = "bg-ql-5";
            spriteItemBG1.spriteName = "kuang-di-5";
        }

        // obj must parse as an int or int.Parse throws. An even number such as 4 shows YSZ, shows
        // BTBig with "TxtLevelBig4" and hides BGSchool. An odd number hides YSZ and BTBig, clears
        // TxtLevelBig, and shows BTStr and BGSchool.
        if (int.Parse(obj.ToString()) % 2 == 0)
        {
            MNGUITools.SetActive(YSZ.gameObject, true);
        }
        else
        {
            MNGUITools.SetActive(YSZ.gameObject, false);
        }

        if (int.Parse(obj.ToString()) % 2 == 0)
        {
            MNGUITools.SetActive(BTBig, true);
            TxtLevelBig.text = "TxtLevelBig" + obj.ToString();
        }
        else
        {
            MNGUITools.SetActive(BTBig, false);
            TxtLevelBig.text = string.Empty;
        }
        TxtAtk.text = "TxtAtk:" + obj.ToString();
        TxtLevel.text = "TxtLevel" + obj.ToString();
        TxtLevelBase.text = "TxtLevelBase" + obj.ToString();
        TxtName.text = obj.ToString();

        if (int.Parse(obj.ToString()) % 2 == 0)
        {
            BGSchool.enabled = false;
        }
        else
        {
            MNGUITools.SetActive(BTStr, true);
            BGSchool.enabled = true;
            BGSchool.spriteName = "txt-sc-0";
        }
        for (int i = 0; i < 10; i++)
        {
            Debug.Log("a");
        }
        MNGUITools.ActiveObject(gameObject);
    }
}

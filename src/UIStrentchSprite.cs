/*
 * Stretches the attached UISprite and/or UITexture at Start to cover the screen, measured against
 * a 480×800 reference. The original size is stored first, and both components are resized when
 * both are present.
 */
using UnityEngine;

public class UIStrentchSprite : MonoBehaviour
{
	public static string ModuleName = "uistrentchsprite_lua";
	public bool IsOnlyChangeWidth = false;
    private int widthBase;
    private int heigthBase;
    public Vector2 AddspriteUI()
    {
        Vector2 mUIWidthHeigth = new Vector2();
        // If the scene has no UISprite, the size returned is zero and the target is shrunk to 0.
        UISprite mTargetSpite = FindObjectOfType<UISprite>();

        float mDefaultWidth = 480;
        float mDefaultHeight = 800;
        if (mTargetSpite != null)
        {
            // 高度优先
            if (Screen.height / mDefaultHeight < Screen.width / mDefaultWidth)
            {
                // Height first: on a 1280×720 screen, 0.9 < 2.67, so the width is 800×1280/720+4 ≈
                // 1426 and the height is 804.
                mUIWidthHeigth.x = (mDefaultHeight * ((float)Screen.width / (float)Screen.height)) + 4;
                mUIWidthHeigth.y = (mDefaultHeight + 4);
            }
            else  // 宽度优先
            {
                mUIWidthHeigth.x = widthBase;
                mUIWidthHeigth.y = (mDefaultHeight);
            }

        }
        return mUIWidthHeigth;
    }
    // Use this for initialization
	public void Start()
    {
        UISprite mSelfSprite = gameObject.GetComponent<UISprite>();
        UITexture mSelfTexture = gameObject.GetComponent<UITexture>();

        if (mSelfSprite != null)
        {
            // Stored before resizing because the width-first branch of AddspriteUI keeps this
            // original width.
            widthBase = mSelfSprite.width;
            heigthBase = mSelfSprite.height;
        }
        else if (mSelfTexture != null)
        {
            widthBase = mSelfTexture.width;
            heigthBase = mSelfTexture.height;
        } 
        if (mSelfSprite != null)
        {
            mSelfSprite.width = (int)AddspriteUI().x;
			// IsOnlyChangeWidth keeps the original height and stretches only the width.
			if(!IsOnlyChangeWidth) 
			{
				mSelfSprite.height = (int)AddspriteUI().y;
			}
        }
        if (mSelfTexture != null)
        {
            mSelfTexture.width = (int)AddspriteUI().x;
			if(!IsOnlyChangeWidth) 
			{
				mSelfTexture.height = (int)AddspriteUI().y;
			}
        }
    }
}

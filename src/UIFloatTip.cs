/*
 * A floating tip label whose optional background grows with the text; when it finishes, it removes
 * its text from the owning panel and destroys itself.
 */
using UnityEngine;

public class UIFloatTip : MonoBehaviour
{
    public UILabel uLabel;                      //不可为空
    public UISprite backGround;
    public MUIFloatTipPanel FloatPanel;     
    #region  属性
    public bool ShowBG
    {
        set 
        {
            // Only false has an effect, deactivating the background; true leaves it as it is.
            if(!value)
            {
                if (backGround != null)
                {
                    MNGUITools.DeActiveObject(backGround.gameObject);
                }
            }
        }       
    }
    public UIFont UFont
    {       
        set { uLabel.font = value;  }
    }

    public string Text
    {
        get { return sText; }
        set
        {
            sText = value;
            uLabel.text = sText;
            if (backGround != null)
            {
                // The background is 28 taller than the label, so a label 20 high gives a
                // background of 48.
                backGround.height = uLabel.height + 28;
            }
        }
        
    }
    
    #endregion

    private string sText;

    /// <summary>
    /// 提示完成后
    /// </summary>
    public void OnFinished()
    {
        // The panel entry is removed by its text, so Text must have been set beforehand.
        FloatPanel.RemoveObj(sText);
        DestroyObject(gameObject);
    }

}

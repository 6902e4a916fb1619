/*
 * Floats a text label on an optional background sized to the text; the label rises in two stages
 * and fades over a second. After the text is set, the payload is also passed to a Lua hook.
 */
using UnityEngine;

public class MUIFloatTextSpawNew : MUIFloatSpaw
{
    public UILabel LabelFloatText;
    public UISprite spriteBG;
    private string sTxt;

    public override void SetFloatObj(object objData)
    {

        FloatText = objData.ToString();

        Game.Instance.CallLuaCommonDeal("MUIFloatSpawSetFloatObj",gameObject,objData);
    }

    public string FloatText
    {
        get
        {
            return sTxt;
        }
        set
        {
            // Without a label the text is not stored, but the tip still moves and fades.
            if (LabelFloatText != null)
            {
                sTxt = value;
                LabelFloatText.text = value;
                if (spriteBG!=null)
                {
                    // Keeps 12 units of padding: a 30-unit label gives a 42-unit background.
                    spriteBG.height = this.LabelFloatText.height + 12;
                }
            }

            Upper(0.5f, 1.0f, 20, new EventDelegate(MoveSlow));
            AlphaOut(0.5f, 1.0f);            
        }
    }

    /// <summary>
    /// Only hides the background; setting it to true does nothing.
    /// </summary>
    public bool IsShowBG
    {
        set
        {
            if (!value)
            {
                if(spriteBG!=null)
                {
                    spriteBG.gameObject.DeActiveObject();
                }
            }
        }
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 80, null);
    }
}

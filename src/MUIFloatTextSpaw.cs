/*
 * Floats a text label. After 0.5 s it rises 20 units, then drifts a further 80 units while fading
 * out, and destroys itself.
 */
using UnityEngine;

public class MUIFloatTextSpaw : MUIFloatSpaw 
{
    public UILabel LabelFloatText;

    private string sTxt;

    public override void SetFloatObj(object objData)
    {
        
        FloatText = objData.ToString();
    }

    public string FloatText
    {
        get
        {
            return sTxt;
        }
        set
        {
            sTxt = value;
            LabelFloatText.text = value;
            // MoveSlow starts only when this first rise finishes.
            Upper(0.5f, 0.5f, 20,new EventDelegate(MoveSlow));
            AlphaOut(0.5f, 0.5f);
        }
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 80, null);
    }
}

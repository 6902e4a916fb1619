/*
 * Floats a text label at a random offset. After 0.5 s it rises 20 units while squashing flat
 * horizontally, then fades and destroys itself.
 */
using System;
using UnityEngine;

public class MUIFloatTextSpawEx : MUIFloatSpaw 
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
            // The target scale (0, 2, 1) shrinks the width to zero and doubles the height over 0.3
            // s.
            Scale( Vector3.one, new Vector3(0, 2, 1),0.5f, 0.3f,null);
            Upper(0.5f, 0.3f, 20,null);
            // Int ranges exclude the top, so the offsets are -30..29 on each axis.
            transform.localPosition += new Vector3(UnityEngine.Random.Range(-30, 30), UnityEngine.Random.Range(-30, 30), 0);
            AlphaOut(0.6f, 0.2f);
        }
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 80, null);
    }
}

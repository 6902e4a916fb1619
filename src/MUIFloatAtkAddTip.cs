/*
 * Floats an attack-change number. Text that does not start with "-" gets a "+" and green colour,
 * then the label plays a sound, rises 30 units and fades, destroying itself when the fade ends.
 */
using System;
using UnityEngine;

public class MUIFloatAtkAddTip : MUIFloatSpaw
{
    public UILabel lableNums;

    public override void SetFloatObj(object objData)
    {
        this.transform.localPosition = new Vector3(0, 50, 0);
        string strText = objData.ToString();

        // Text starting with "-" is shown unchanged; "12" becomes green "+12".
        if (strText.StartsWith("-"))
        {
            strText = strText;
        }
        else
        {
            strText = Txt.GetGreenString("+" + strText);
        }
        
        lableNums.text = strText ;

        PublicAudioPlayer.PlaySound("battle_equip");

        Upper(1f, 0.7f, 30, null);

        AlphaOut(1f, 0.7f);
    }

    void MoveSlow()
    {
    }
}

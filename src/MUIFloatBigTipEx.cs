/*
 * Builds a floating tip from a "#"-separated payload of text sprite, icon sprite and number,
 * hiding each widget whose field is the literal "null". The tip is nudged to a random offset,
 * moves up or down depending on the icon, then fades and destroys itself. Nothing happens for an
 * empty payload.
 */
using System;
using UnityEngine;

public class MUIFloatBigTipEx : MUIFloatSpaw
{
    public UISprite spriteTxt;
    public UISprite spriteIcon;
    public UILabel labelNums;

    public override void SetFloatObj(object objData)
    {
        if (objData.ToString() != null && objData.ToString().Length > 0)
        {
            // Needs at least three fields, e.g. "txt_x#txt_down#35". With fewer fields the index
            // lookups below throw.
            string[] strArrs = objData.ToString().Split('#');
            bool isUp = true;

            if (strArrs[0] != "null")
            {
                spriteTxt.gameObject.ActiveObject();
                spriteTxt.spriteName = strArrs[0];
                spriteTxt.MakePixelPerfect();
            }
            else
            {
                spriteTxt.gameObject.DeActiveObject();
                spriteTxt.spriteName = string.Empty;
            }

            if (strArrs[1] != "null")
            {
                spriteIcon.gameObject.ActiveObject();
                spriteIcon.spriteName = strArrs[1];
                spriteIcon.MakePixelPerfect();
                // Only the icon name "txt_down" switches the movement to downward.
                if (strArrs[1] == "txt_down")
                {
                    isUp = false;
                }
            }
            else
            {
                spriteIcon.gameObject.DeActiveObject();
                spriteIcon.spriteName = string.Empty;
            }

            if (strArrs[2] != "null")
            {
                labelNums.gameObject.ActiveObject();
                labelNums.text = strArrs[2];
            }
            else
            {
                labelNums.gameObject.DeActiveObject();
                labelNums.text = string.Empty;
            }


            // Random.Range with ints excludes the upper bound, so the offset is -10..9 on each
            // axis.
            transform.localPosition += new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), 0);
            // Both directions move 25 units over 0.3 s after a 1 s wait, and the fade also starts
            // at the 1 s mark.
            if (isUp)
            {
                Upper(1, 0.3f, 25, null);
            }
            else
            {
                Down(1, 0.3f, 25, null);
            }

            AlphaOut(1f, 0.5f);
        }
       

    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 50, null);
    }
}

/*
 * Shows equipment stat text from a "#"-separated payload of title sprite, bonus text and number. A
 * field given as "null" hides its widget. The shown values are tinted green, and the tip fades out
 * quickly without moving and destroys itself.
 */
using System;
using UnityEngine;

public class MUIFloatEquipText : MUIFloatSpaw
{
    public UISprite spriteTxt;
    public UILabel labelNums;
    public UILabel lablejia;

    public override void SetFloatObj(object objData)
    {
        if (objData.ToString() != null && objData.ToString().Length > 0)
        {
            // Expects three fields; with fewer, the index lookups below throw.
            string[] strArrs = objData.ToString().Split('#');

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
                lablejia.gameObject.ActiveObject();
                // This is NGUI colour markup: "[99FF66]" starts the green tint and "[-]" ends it,
                // so "5" shows as a green "5".
                lablejia.text = "[99FF66]" + strArrs[1] + "[-]";
            }
            else
            {
                lablejia.gameObject.DeActiveObject();
                lablejia.text = "null";
            }

            if (strArrs[2] != "null")
            {
                labelNums.gameObject.ActiveObject();
                labelNums.text = "[99FF66]"+ strArrs[2]+"[-]";
            }
            else
            {
                labelNums.gameObject.DeActiveObject();
                labelNums.text = "null";
            }     

            // The fade starts 0.7 s after fDelay and lasts 0.3 s.
            AlphaOut(0.7f, 0.3f);
        }        
    }

    void MoveSlow()
    {
        
    }
}

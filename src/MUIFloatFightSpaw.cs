/*
 * Shows boss-hit damage. It takes the attacker's name and the damage from the hit info and
 * displays "-damage". The number pops in, jitters sideways, rises in two stages and fades out.
 */
using System;
using UnityEngine;

public class MUIFloatFightSpaw : MUIFloatSpaw 
{
    public UILabel LabelFloatText;
    public UILabel LabelPlayerName;

    private ProtoGameRespon.BossHitInfo bhInfo;
    private string sTxt;

    public override void SetFloatObj(object objData)
    {
        bhInfo = objData as ProtoGameRespon.BossHitInfo;        
        LabelPlayerName.text = bhInfo.PlayerNameAtk;        
        // Assigning the FloatText property, not the field, is what starts every animation below;
        // 350 damage shows as "-350".
        FloatText = "-" +bhInfo.HPHurt.ToString();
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
            // After the short 20-unit rise, MoveSlow runs for a further 80-unit drift.
            Upper(0.0f, 0.2f, 20,new EventDelegate(MoveSlow));
            
            // Int ranges exclude the upper bound, so the x offset is -60..59 and the y offset is
            // -15..14.
            transform.localPosition += new Vector3(UnityEngine.Random.Range(-60,60), UnityEngine.Random.Range(-15,15), 0);
            
            Scale(Vector3.zero, Vector3.one*2f, 0,0.1f, null);
            Scale(Vector3.one*2f, Vector3.one, 0.1f,0.1f, null);
            AlphaOut(0.8f, 0.7f);
        }
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 80, null);
    }
}

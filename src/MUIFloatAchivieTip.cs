/*
 * Shows an achievement popup near the top of the UI: it fills in the name, picks an icon sprite by
 * sub-type id and plays a sound. After 2 s it fades out and destroys itself.
 */
using UnityEngine;

public class MUIFloatAchivieTip : MUIFloatSpaw
{
    public UISprite spriteTxt;
    public UILabel lableName;

    public override void SetFloatObj(object objData)
    {
        this.transform.localPosition = new Vector3(0, 320, 0);
        
        ProtoGameRespon.AchivieFinish achObj = objData as ProtoGameRespon.AchivieFinish;

        lableName.text = achObj.Name;

        this.spriteTxt.spriteName = "icon_cj_" + achObj.TypeSubID;
      

        AlphaOut(2f, 0.7f);

        PublicAudioPlayer.PlaySound("battle_new");
    }

    void MoveSlow()
    {
    }
}

/*
 * Announces a new chapter: it loads the chapter's icon texture by id and plays a sound. After 1.5
 * s it fades out and destroys itself.
 */
using UnityEngine;

public class MUIFloatNewChaptTip : MUIFloatSpaw
{
    public UITexture texChapt;

    public override void SetFloatObj(object objData)
    {
        ProtoGameRespon.ChapterClientInfo cci = objData as ProtoGameRespon.ChapterClientInfo;

        UIFactory.SetChaptIcon("PanelChaptList",cci.CInfo.ID, texChapt);

        AlphaOut(1.5f, 0.7f);

        PublicAudioPlayer.PlaySound("battle_new");
    }

    void MoveSlow()
    {
    }
}

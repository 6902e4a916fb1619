/*
 * Shows a needed-item float: the item's icon, from either a texture or an atlas sprite, plus a
 * count label. It pops in, rises and fades. The payload's FloatCompleted callback runs when the
 * whole tip's fade ends, just before the object is destroyed.
 */
using UnityEngine;

public class MUIFloatItemNeedSpaw : MUIFloatSpaw
{
    public UISprite spriteItem;
    public UILabel lableNums;

    private MItemNeedInfo mnInfo;
    public UITexture spriteTex;

    public override void SetFloatObj(object objData)
    {
        mnInfo = objData as MItemNeedInfo;
        

        // Base items use a texture loaded by id; other items use an atlas sprite whose name is
        // looked up from the id. The shown icon gets its own fade with no completion callback.
        if (mnInfo.IsItemBase)
        {
            spriteTex.gameObject.ActiveObject();
            UIFactory.SetIconTex("FloatItemNeed", mnInfo.IdItem, spriteTex);

            spriteItem.gameObject.DeActiveObject();

            AlphaOut(spriteTex.gameObject, 0.2f, 0.8f, null);
        }
        else
        {
            spriteItem.gameObject.ActiveObject();
            spriteItem.spriteName = ProtoItem.ItemBaseInfo.GetSprName(mnInfo.IdItem);

            spriteTex.gameObject.DeActiveObject();

            AlphaOut(spriteItem.gameObject, 0.2f, 0.8f, null);
        }

        // A non-empty SpriteName replaces the atlas sprite's name even when the texture branch hid
        // that sprite.
        if (mnInfo.SpriteName != null && mnInfo.SpriteName.Length > 0)
        {
            spriteItem.spriteName = mnInfo.SpriteName;
        }       
        lableNums.text = mnInfo.NumsStr;
        spriteItem.MakePixelPerfect();

        Upper(0, 1, 50, null);
        Scale(Vector3.zero, Vector3.one * 2f, 0, 0.1f, null);
        Scale(Vector3.one * 2f, Vector3.one, 0.1f, 0.1f, null);

        // Fades the root from 1 to 0. FloatCompleted runs first, then AlphaOutCompleted destroys
        // the object.
        AlphaOut(0.2f, 0.8f, mnInfo.FloatCompleted);
    }
}

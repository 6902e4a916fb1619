/*
 * Shows a large sprite tip named by the payload string. It pops from nothing to double size and
 * back within 0.2 s, rises 50 units and fades away.
 */
using UnityEngine;

public class MUIFloatBigTip : MUIFloatSpaw
{
    public UISprite spriteTxt;
    
    public override void SetFloatObj(object objData)
    {
        // An empty payload keeps the sprite already set on the prefab, which MakePixelPerfect
        // still resizes.
        if (objData.ToString()!=null && objData.ToString().Length>0)
        {
            spriteTxt.spriteName = objData.ToString();
        }
        spriteTxt.MakePixelPerfect();
        Upper(0.5f, 1.5f, 50, null);
        Scale(Vector3.zero, Vector3.one * 2f, 0, 0.1f, null);
        Scale(Vector3.one * 2f, Vector3.one, 0.1f, 0.1f, null);   

        AlphaOut(0.8f, 0.7f);
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 50, null);
    }
}

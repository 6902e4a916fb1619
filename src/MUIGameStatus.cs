/*
 * Holds a game function info record and keeps its background sprite five depth levels above the
 * given value, so 10 becomes 15.
 */
using UnityEngine;


public class MUIGameStatus : MonoBehaviour
{
    public ProtoGameRespon.GameFuctionInfo StatusInfo
    {
        set
        { gsInfo = value; }
        get
        { return gsInfo; }
    }
    ProtoGameRespon.GameFuctionInfo gsInfo;

    public UISprite spriteBG;
    public int SpriteDepth
    {
        set
        {
            spriteBG.depth = value + 5;
        }
    }
}

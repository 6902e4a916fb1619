/*
 * Background frame panel that moves itself and its children to layer 14 both on enable and on
 * start. IsShowFrameBG shows or hides the center frame and goBGFrame together. The center and
 * bottom setters accept a value and change nothing.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;
using Newtonsoft.Json;


public class MUIFrameBGPanel : MUIPanel
{
    public GameObject goBGFrameCenter;
    public GameObject goBGFrameBottom;

    public bool IsShowCenterFrame
    {
        set
        {
        }
    }
    public bool IsShowFrameBG
    {
        set
        {
            if (value)
            {
                MNGUITools.ActiveObject(goBGFrameCenter);
                MNGUITools.ActiveObject(goBGFrame);
            }
            else
            {
                MNGUITools.DeActiveObject(goBGFrameCenter);
                MNGUITools.DeActiveObject(goBGFrame);
            }
        }
    }

    public bool IsShowBottomFrame
    {
        set
        {
        }
    }
    public GameObject goBGFrame;
    public override void OnEnable()
    {
        // Setting the layer in both OnEnable and Start means children present at either point end
        // up on layer 14.
        base.OnEnable();
        NGUITools.SetLayer(this.gameObject, 14);
    }
    public override void Start()
    {
        base.Start();
        NGUITools.SetLayer(this.gameObject, 14);
    }

}

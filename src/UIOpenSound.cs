using UnityEngine;

public class UIOpenSound : MonoBehaviour {
    public UILabel labelTxt;
    public UISprite spriteIcon;
    /// <summary>
    /// The defaults apply only when IsMyChannel is true and the channel is SELMELIN. Every other
    /// channel overrides the text, and most of them hide the icon.
    /// </summary>
    void OnEnable () {
        string sTxt = "g.10086.cn";
        string sIcon = "selmelin_logo";
        if (!SelmelinUI.IsMyChannel) {
            sTxt = string.Empty;
            MNGUITools.HiddenObject(spriteIcon.gameObject);
        }else if(SelmelinUI.BVersion == UIPropties.VersionChannel.TElCOM)
		{
			sTxt = string.Empty;
			sIcon = "telcom_logo";
			SetIcon(sIcon);
		}else if (SelmelinUI.BVersion != UIPropties.VersionChannel.SELMELIN) {
            sTxt = "www.rennoria.example";
            MNGUITools.HiddenObject(spriteIcon.gameObject);
        } else {
            SetIcon(sIcon);
        }
        labelTxt.text = sTxt;
        
    }
    void SetIcon(string sIcon) {
        
    }
}

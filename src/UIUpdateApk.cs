using UnityEngine;

public class UIUpdateApk : MNetBehaviour
{
    public UILabel info;
    public GameObject goRoot;
    /// <summary>
    /// This only shows the notice. Downloading happens through SelmelinUI's alert, not here.
    /// </summary>
    public void StartUpdate(string sNotice) {
        info.text = sNotice;
        MNGUITools.ActiveObject(goRoot);
    }
    public override void DealStream(MBinaryReader br) {
        
    }

}

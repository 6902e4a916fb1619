/*
 * Fills the about label once after each enable. OnEnable raises a flag, and the next Update clears
 * it, picks the channel's about text and appends the version line. It then adds device details
 * from SystemInfo together with fixed name and type text.
 */
using UnityEngine;

public class UIAbout : MUIRequestPanel {

    public UILabel labelInfo;
    bool isUpdate;


    public override void OnEnable() {
        base.OnEnable();
        isUpdate = true;
    }
    void Update() {
        if (isUpdate) {
            isUpdate = false;
            string version = "\n" + Txt.GetString("Version") + UserConfig.Version;
            if (SelmelinUI.BVersion == UIPropties.VersionChannel.SELMELIN) {
                labelInfo.text = FactoryNGUI.GetString("AboutInfoSelmelin") + version;
            } else if (SelmelinUI.BVersion == UIPropties.VersionChannel.TElCOM)
			{
				labelInfo.text = FactoryNGUI.GetString("AboutInfoTel") + version;
			}else
			{
				labelInfo.text = FactoryNGUI.GetString("AboutInfo") + version;
			}

			// This appends to the channel text set just above, so it must stay after the branch.
			labelInfo.text = labelInfo.text + "\n\n" + Txt.GetGreenTxt("Device Info")
                + "\n\nName:THAI Android\nSystem:" + SystemInfo.operatingSystem
               + "\nCPU[" + SystemInfo.processorCount
               + "]:THAI Android\nMemory Size:" + SystemInfo.systemMemorySize + "\nType:THAI Android";
        }
    }

}

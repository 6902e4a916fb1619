/*
 * Labels a login button with the channel name and calls the native SDK login function on click.
 */
using UnityEngine;
using Facebook;

public class MBTSdkLogin : MonoBehaviour {

	public UILabel lableName;

	void OnEnable()
	{
		lableName.text = SelmelinUI.ChannelName + Txt.GetString("UserLogin");
	}

	void OnClick()
	{
		FactoryNGUI.CallNativeFunction(SelmelinUI.SdkLoginFunction);
	}

}

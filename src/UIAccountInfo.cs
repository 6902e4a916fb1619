/*
 * Shows the stored user name each time it is enabled, or the UnRegister text when the name is
 * empty.
 */
using UnityEngine;

public class UIAccountInfo : MonoBehaviour {

	public UILabel userName = null;

	private void OnEnable()
	{
		UpdateInfo();
	}

	public void UpdateInfo()
	{
        if (UserConfig.UserName.Length <= 0)
		{
			userName.text = Txt.GetString("UnRegister");
		}
		else
		{
            userName.text = UserConfig.UserName;
		}
	}

}

/*
 * Prefills the user name input from UserConfig whenever enabled.
 */
using UnityEngine;

public class UIChangePWD : MonoBehaviour {

	public UIInput inputUserName = null;

	private void OnEnable()
	{
        inputUserName.text = UserConfig.UserName;
	}

}

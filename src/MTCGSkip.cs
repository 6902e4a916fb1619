/*
 * On click, sends the sFunction message to goReceiver, if one is set, without requiring a
 * receiver.
 */
using UnityEngine;

public class MTCGSkip : MonoBehaviour {

	public GameObject goReceiver;
	public string sFunction;

	void OnClick()
	{
		if(goReceiver != null)
			goReceiver.SendMessage(sFunction,SendMessageOptions.DontRequireReceiver);
	}
}

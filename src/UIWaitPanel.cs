/*
 * Defines only an empty OnDisable callback, which runs no code.
 */
using UnityEngine;

//准备等待界面

public class UIWaitPanel : MonoBehaviour {

	void OnDisable (){
	}
}

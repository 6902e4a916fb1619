/*
 * The write-only Text property puts the given string into labelTxt.
 */
using UnityEngine;

/*
 *文本区域显示   处理 
 */

public class UITxtAreaPanel : MonoBehaviour {
	
	public UILabel labelTxt;
	
	public string Text{
		set{labelTxt.text=value;}
	}
}

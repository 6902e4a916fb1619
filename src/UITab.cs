/*
 * Acts as one tab header bound to a target panel. Start finds the UITabPanel on the parent and
 * remembers the sprite's own color. A click on an inactive tab asks that UITabPanel to switch;
 * show or hidden then toggles the panel and tweens the color over 0.2 seconds.
 */
using UnityEngine;

public class UITab : MonoBehaviour {
	public UIPanel uTargetPanel;
	private UITabPanel uTabPanel;
	private UISprite uSprite;
	public Color selected=new Color(0.6f, 1f, 0.2f, 1f);
	Color mColor=new Color(0.6f, 1f, 0.2f, 1f);
	void Start () {
		uTabPanel=transform.parent.gameObject.GetComponent<UITabPanel>();
		uSprite =GetComponent<UISprite>();
		mColor=uSprite.color;
	}
	
	void Update () {
	
	}

	public void Selected(bool isOver){
		if ( enabled ){
		}

	} 
	public void hidden(){
		
		NGUITools.SetActive(uTargetPanel.gameObject,false);
		TweenColor.Begin(gameObject, 0.2f, mColor);
	}
	public void show(){
		NGUITools.SetActive(uTargetPanel.gameObject,true);
		TweenColor.Begin(gameObject, 0.2f, selected);
	}
	void OnClick(){
		if(uTargetPanel.gameObject.active){
			return;
		}		
		uTabPanel.showTab(this);
	}
}

/*
 * Manages the UITab children of this object. Start collects them and picks the one whose name
 * equals sCurrentTab, or else the first, then shows it. showTab hides the current tab before
 * showing the new one, so the selected tab is the only one showing.
 */
using UnityEngine;
using System.Collections;

public class UITabPanel : MonoBehaviour {
	public string sCurrentTab;
	ArrayList alTabs;
	private UITab uTabCurrent;
	//一个UI下多个Tab

	public string defaultTab{
		get{return sCurrentTab;}
		set{sCurrentTab=value;}
	}
	void Start () {
		alTabs=new ArrayList(10);
		UITab[] tabs=GetComponentsInChildren<UITab>();
		bool bFindTab=false;
		foreach(UITab tab in tabs){
			if(sCurrentTab.Equals(tab.name)){
				uTabCurrent=tab;
				bFindTab=true;
				MDebug.Log ("current:"+tab.name);
			}
			alTabs.Add(tab);
		}
		MDebug.Log (tabs.Length+string.Empty);
		if(!bFindTab&&tabs.Length>0){
			uTabCurrent=tabs[0];
		}
		showTab(uTabCurrent);
	}

	public void addTab(GameObject obj){
		alTabs.Add(obj);
	}
	public void InertTab(int index,GameObject obj){
		alTabs.Insert(index,obj);
	}
	public void showTab(UITab uTab){
		if(uTabCurrent!=null){
			uTabCurrent.hidden();
		}
		uTabCurrent = uTab;
		uTab.show();
	}
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * A menu button of the advance panel: clicks are filtered, then handed to the shared selection
 * group, whose selection callback asks PanelRoot to show the prefab named in sPanelProfeb.
 */
using UnityEngine;

public class MBTAdvanceMenu :MSelectItem {

    public bool IsAlert;
    /// <summary>
    /// 活动ID
    /// </summary>
    public int HDFunctionID;
	public MUIAdvanceListPanel PanelRoot;
	
	public string sPanelProfeb;
	
	public override void OnClick ()
	{
		if(isDisable){
			DoDisableTip();
			return;
		}
		
		// Clicking the entry whose panel is already shown does nothing; an empty prefab name gives
		// the not-available notice instead.
		if(PanelRoot.IsCurrent(sPanelProfeb)){
			return;
		}
		if(sPanelProfeb ==null || sPanelProfeb.Length<=0){
			UIFactory.Instance.FunctionNull();
			return;
		}
		selected.Selected(name);
	}
	
	public override void DoSelected (bool isSelectd)
	{
		spriteBG.GetComponent<UISprite>().spriteName = "kuang-role-4";
		spriteBG.width  = 80;
		spriteBG.height = 80;
		if(isSelectd){
			MNGUITools.ActiveObject(spriteBG.gameObject);
		}else{
			MNGUITools.DeActiveObject(spriteBG.gameObject);
		}
	}
	
	public override void OnSelected (bool isSelectd)
	{
		if(isSelectd){
			PanelRoot.ShowPanel(sPanelProfeb);
		}
	}
}

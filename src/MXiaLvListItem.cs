/*
 * Binds one couple entry to a list row. It switches between the couple view and the load-more row,
 * highlights rows that include the player, and labels and enables the fight button from the
 * remaining count shared in MDBFactory. SetItemObj does all the work and ends by passing the
 * object to the base class.
 */
using UnityEngine;

public class MXiaLvListItem : MListItem
{

	public GameObject itemInfo;
	public GameObject itemMore;

	public MUIIconBase IconBaseLift;
	public MUIIconBase IconBaseRight;
	
	public UILabel lableFateValue;
	public UILabel lableStoneValue;
	
	public MUIButton goButton;
	
	public UISprite myBg;
	
	public   static string				ModuleName		 = "mxialvlistitem_lua";

	public void OnDestroy()
	{

	}
	
	public override void SetItemObj(object obj)
	{	
		if( Util.LuaToTakeOver( ModuleName + ".SetItemObj", gameObject,obj ) ) return;
		ProtoGameRespon.coupleInfoItem info = obj as ProtoGameRespon.coupleInfoItem;
		
		// The highlight is cleared first so a reused row keeps none from its previous entry; it is
		// turned back on only when the player is in the couple.
		MNGUITools.Deactivate(myBg.transform);		
		// CoupleID -1 is the placeholder the panel appends when the server holds more entries.
		if(info.CoupleID == -1)
		{
			MNGUITools.SetActive(itemInfo, false);
			MNGUITools.SetActive(itemMore, true);
		}
		else
		{
			MNGUITools.SetActive(itemInfo, true);
			MNGUITools.SetActive(itemMore, false);
			MNGUITools.SetActive(goButton.gameObject, true);
			
			// If either member is the player, the fight button is hidden and the highlight shown.
			if(MDBFactory.Instance.IsMe(info.HeadInfo[0].PlayerID) 
				|| MDBFactory.Instance.IsMe(info.HeadInfo[1].PlayerID))
			{
				MNGUITools.SetActive(goButton.gameObject, false);
				MNGUITools.Activate(myBg.transform);
			}
			IconBaseLift.GetComponent<MUIIconBase>().SetIcon(info.HeadInfo[0]);
			IconBaseRight.GetComponent<MUIIconBase>().SetIcon(info.HeadInfo[1]);
			
			lableFateValue.text = info.FateValue.ToString();
			lableStoneValue.text = info.LoveStoneNumber.ToString();

			goButton.lableTitle.text = Txt.GetString("LoveHouse7")+"X"+MDBFactory.Instance.RobHeartStoneLiftTime;
			
			// With no attempts left, the button gets a tip and is disabled through Invoke after
			// 0.01 s. Otherwise any pending disable from an earlier binding of this row is
			// cancelled, and the button is re-enabled.
			if(MDBFactory.Instance.RobHeartStoneLiftTime == 0)
			{
				goButton.DisableTip = Txt.GetString("LoveHouse39");
				Invoke("setButtonstatus", 0.01f);
			}
			else
			{
				CancelInvoke("setButtonstatus");
				goButton.IsDisable = false;
			}
		}
		
		base.SetItemObj(obj);
	}

	void setButtonstatus()
	{
		goButton.IsDisable = true;
	}
}

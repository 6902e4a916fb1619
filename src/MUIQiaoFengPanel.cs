/*
 * Shows a model of the role with the fixed id 1000004 and opens that role's info panel on BTView.
 */
using UnityEngine;

public class MUIQiaoFengPanel : MUIPanel
{
	public GameObject roleModel;
	
	public ProtoItem.XiaKeBaseInfo QiaoFengBaseInfo;
	
	public float outLine = 0.1f;
	
	private ProtoGameRespon.TimerFuctionInfo pInfo;
	
	public void Start()
	{
		this.QiaoFengBaseInfo = MDBFactory.Instance.GetXiakeBaseInfo(1000004);
		// "CreatRole" matches the private method below, which clears roleModel, adds the given
		// object under it, scales it by 120 and raises it 30 units.
		Game.Instance.CreateRole(1000004L, base.gameObject, "CreatRole", 0f, "PanelAllRoleInfo");
	}
	
	public override void HandleClick(GameObject go)
	{
		if (UIFactory.IsClick(go, "BTView"))
		{
			UIFactory.ShowPanelXiaKeInfo(this.QiaoFengBaseInfo);
			this.HandleCloseButton();
		}
	}
	
	private void CreatRole(GameObject obj)
	{
		MNGUITools.DestroyChildren(this.roleModel);
		MNGUITools.AddChild(this.roleModel, obj);
		obj.transform.localScale = new Vector3(120f, 120f, 120f);
		obj.transform.localPosition = new Vector3(0f, 30f, 0f);
	}
}

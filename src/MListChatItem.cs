/*
 * A chat list entry that holds three MChatPlayer layouts, for system messages, the player's own
 * messages and everyone else's, and shows only one of them for each message. SetItemObj only
 * stores the ChatInfo and raises a flag. The next LateUpdate picks and fills the layout and then
 * calls DoActive.
 */
using UnityEngine;


public class MListChatItem : MListItem {
	private  ProtoGameRespon.ChatInfo fInfo ;
	private string sMsg;
	
	public MChatPlayer Player;
	public MChatPlayer PlayerMe;
	public MChatPlayer PlayerSys;
	
	private bool IsUpdate;
	public override void Start () {
		base.Start();
	}

	public override void SetItemObj(object obj)
	{
		fInfo = obj as ProtoGameRespon.ChatInfo;
		
		MNGUITools.ActiveObject(gameObject);
		
		IsUpdate = true;
	}
	
	void LateUpdate()
	{
		if(IsUpdate)
		{
			IsUpdate = false;

			// System messages are checked first, so a system message carrying the player's own
			// name still uses PlayerSys.
			if(fInfo.IsSysMsg)
			{
				// 系统消息
				MNGUITools.ActiveObject(PlayerSys.gameObject);
				MNGUITools.DeActiveObject(Player.gameObject);
				MNGUITools.DeActiveObject(PlayerMe.gameObject);
				PlayerSys.SetItemObj(fInfo);
			}
			else if(fInfo.SenderName.Equals(UserConfig.RoleName))
			{
				// 我发的
				MNGUITools.ActiveObject(PlayerMe.gameObject);
				MNGUITools.DeActiveObject(Player.gameObject);
				MNGUITools.DeActiveObject(PlayerSys.gameObject);
				PlayerMe.SetItemObj(fInfo);
			}
			else
			{
				// 其它人的
				MNGUITools.ActiveObject(Player.gameObject);
				MNGUITools.DeActiveObject(PlayerSys.gameObject);
				MNGUITools.DeActiveObject(PlayerMe.gameObject);
				Player.SetItemObj(fInfo);
			}
			
			DoActive(fInfo);
		}

	}
	
	
}

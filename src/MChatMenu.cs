/*
 * A game-menu button that opens the chat panel, picks the gang tab first when the game frame is in
 * gang-menu mode, and passes the click to PanelParent.
 */
using UnityEngine;

public class MChatMenu : MBTGameMenu {

	public override void OnClick()
	{
		CheckStatus();
		
		if(UIFactory.Instance.GameFramePanel.IsGangMenu)
		{
			// The static default is set before InitPanel, so the new panel can read it.
			MUIChatPanel.sTabDefault = "3ChatGang";
		}
		
		UIFactory.Instance.InitPanel(sPanelProfeb);
		
		if(PanelParent != null)
		{
			PanelParent.OnClick(gameObject);
		}
	}

	public static void ShowChatPanel()
	{
		// Creates PaneChatList only when none exists, so repeated calls don't stack panels.
		MUIPanel panel = UIFactory.Instance.GetPanel("PaneChatList");
		if(panel == null)
			UIFactory.Instance.InitPanel("PaneChatList");
	}

	public override void OnEnable ()
	{
		UIFactory.ClearTweenAlpha(gameObject);
		UIFactory.ClearTweenScale(gameObject);
		base.OnEnable ();
	}

	public override void UpdateStatus ()
	{
		base.UpdateStatus ();
		
	}
}

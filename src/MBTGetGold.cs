/*
 * Button that trades the iScore score points for gold: a click posts a PayGetGold request with
 * iScore as the voucher, and DealStream applies the server's reply.
 */
using UnityEngine;
using UnityEngine.UI;

public class MBTGetGold : MNetBehaviour
{
	public int iScore;
	public int iGold;

	public UILabel labelScore;
	public UILabel labelGold;

	void Start()
	{
		labelScore.text = iScore.ToString();
		labelGold.text = iGold.ToString();
	}

	void OnClick()
	{
		MHttpInfo info = MHttpInfo.GetGameHttpInfo(this, MProtocal.PayGetGold);
		info.AddField("voucher", iScore);
		info.SendRequest(true);
	}

	public override void DealStream( MBinaryReader br)
	{
		int temp = UserConfig.UpdateGold(br);
		UserConfig.GoldScore -= iScore;
		DealFinish(br);
		FactoryNGUI.ShowOKTip("GoldScoreTip0");
		FactoryNGUI.ShowFloatNumsTip(Txt.GetGoldStr + "+" + temp);
		// Raises the static flag that MGoldScore polls, so its label redraws GoldScore.
		MGoldScore.isUpdate = true;
	}
}

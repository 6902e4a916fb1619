/*
 * Sends a check-in request over HTTP and, when the reply arrives, fills two reward lists, the
 * check list, the counters and gold from the stream. Request records the action so that DealStream
 * can act on it when the reply comes back. The panel stays hidden from OnEnable until DealStream
 * shows it.
 */
using UnityEngine;

public class UICheckIn : MNetBehaviour 
{
    public UILabel lableGold;
    public UILabel lableCheckSum;
    public MGetRewardsList rewardsListLogin;
    public MGetRewardsList rewardsListCheck;
    public MCheckinList checkList;
    byte bAction;
    public UICheckIn()
    {
    }

    public void OnEnable()
    {
        MNGUITools.HiddenObject(gameObject);
    }

    public void Request(int action, int index)
    {
        // The cast to byte keeps only the low 8 bits, so an action of 258 is stored as 2.
        bAction = (byte)action;
        MHttpInfo http = MHttpInfo.GetGameHttpInfo(this, MProtocal.CheckIn);
        http.AddField("index", index);
        http.AddField("action", action);
        http.SendRequest();
    }

    public override void DealStream(MBinaryReader br)
    {
        MNGUITools.ShowObject(gameObject);
        UserConfig.UpdateGold(br, bAction == 2);
        
        // Each section is read in the stream's own order, so changing the order of these calls
        // would misread everything that follows.
        rewardsListLogin.ReadList(br);
        lableCheckSum.text = br.ReadByte() + string.Empty;
        br.ReadByte();
        lableGold.text = br.ReadInt() + string.Empty;
        rewardsListCheck.ReadList(br);
        checkList.ReadList(br);
        ReadRewards(br);
        DealFinish(br);

        switch (bAction)
        {
            case 0:
                break;

            case 1:
                FactoryNGUI.ShowOKTip("CheckTip0");
                break;
        }
    }

    void ReadRewards(MBinaryReader br)
    {
        bool isSuceed = br.ReadBoolean();
        if (isSuceed)
        {
            UserConfig.AddGold(br.ReadInt(), true);
            UserConfig.AddMoney(br.ReadInt(), true);
            UserConfig.AddTili(br.ReadInt(), true);
        }
    }

	void OnShowTab ()
	{
        OnEnable();
        Request(0, 0);
	}
}

using System.Text;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// Rewards table of an activity (the fortune panel opens it with type 3), asked from the
/// server: title, description and one line per score step with its reward.
/// </summary>
public class MUIRewardsSuanGuaView : MonoBehaviour
{
    public UILabel lableTitle;
    public UILabel lableDesc;
    public UILabel lableRewards;

    public void ShowRewardsFromServer(int idType)
    {
        RewardsInfoDetailRequest req = new RewardsInfoDetailRequest();
        req.TypeID = idType;
        req.ProtoCMD = CommandID.RewardsInfoDetailRequest;
        MSocketService.Instance.SendProBuf(req, DealRespon);
    }

    void DealRespon(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
        // The reply carries the table either alone or as a list of tables.
        HuoDongRewardsDetailInfo info = pInfo.ProtoRespon.HDRewardsDetailRespon;
        HuoDongRewardsList list = pInfo.ProtoRespon.RewardsSystemListRespon;
        if (info == null && list != null && list.RewardsList != null && list.RewardsList.Length > 0)
        {
            info = list.RewardsList[0];
        }
        if (info == null)
        {
            return;
        }

        lableTitle.text = info.Title;
        lableDesc.text = info.Desc;
        StringBuilder sb = new StringBuilder();
        int steps = info.Score == null || info.Rewards == null ? 0 : Mathf.Min(info.Score.Length, info.Rewards.Length);
        for (int i = 0; i < steps; i++)
        {
            sb.Append(info.ScoreTitle).Append(info.Score[i]).Append("  ")
              .Append(info.RewardsTitle).Append(Txt.GetGreenTxt(info.Rewards[i].ToString())).Append('\n');
        }
        lableRewards.text = sb.ToString().TrimEnd('\n');
    }
}

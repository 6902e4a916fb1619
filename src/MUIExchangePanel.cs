/*
 * When the operation button is pressed and the input check passes, sends the text in inputTxt to
 * the server as a rewards code; the response hides the wait bar and shows a success tip.
 */
using UnityEngine;


public class MUIExchangePanel : MUIPanel
{
    public UIInput inputTxt;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTOperation"))		
        {
            if (UIFactory.CheckInputIsNull(inputTxt))
                return;

            ProtoGameRequest.ExchangeRewardsRequest pquery = new ProtoGameRequest.ExchangeRewardsRequest();
            pquery.ProtoCMD = ProtoGameRequest.CommandID.ExchangeRewardsRequest;
            pquery.RewardsCode = inputTxt.text;
            MSocketService.Instance.SendProBuf(pquery, DealRespon);
        }
    }

    private void DealRespon(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.FloatTipOk("Exchan3", true);
    }


}

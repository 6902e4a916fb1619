/*
 * Recruits characters. Button clicks send an XiakeBuyRequest with a type, and the reply plays an
 * effect, then shows the recruited IDs in a view panel. That panel can call BuyContinue to repeat
 * the same type. All clicks stay disabled from the reply until ShowXiakeViewPanel turns them back
 * on. The shop slots are redrawn from MDBFactory in Update whenever OnEnable or ShowXiakeViewPanel
 * sets IsUpdate.
 */
using System;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using NetEvent;

public class MUIShopPanel : MUIPanel
{
    public MXiaKeShop[] ShopList;
    private  int idBuyType;
    /// <summary>
    /// Set by BuyContinue so the next reply skips the effect and the delay.
    /// </summary>
    private  bool IsContinueBuy = false;
    private  GameEvent.ContinueRecruit ContinueGet;
    private int[] idListXiaKeGet;


    public UILabel     GoldPriceSpec;
    int  ItemType;
    bool IsUpdate = false;
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "SpecBuyXiake"))
        {
            BuyXiakeRequest(4);
        }
        else if (go.name.EndsWith("BuyXiake"))
        {
            BuyXiakeRequest(int.Parse(go.name.Substring(0, 1)));
        }
        else if (go.name.EndsWith("XiakeView"))
        {
            UIFactory.ShowPanelImageXiakeSample();
        }
    }
    
    void BuyXiakeRequest(int idType)
    {
        switch (idType)
        {
            case 3:
                SdkConectorDataEye.TrackOnEvent(Txt.GetString("PanelTJAdd5"));
                break;
            case 4:
                SdkConectorDataEye.TrackOnEvent(Txt.GetString("PanelTJAdd6"));
                break;
        }
       
        // Stored so the reply handler and BuyContinue know which type was sent.
        idBuyType       = idType;
        XiakeBuyRequest req = new XiakeBuyRequest();
        req.BuyType   = idType;
        req.ProtoCMD  = CommandID.BuyXiake;
        MSocketService.Instance.SendProBuf(req, DealBuyXiaKe);
    }
    public void BuyContinue()
    {
        IsContinueBuy = true;
        BuyXiakeRequest(idBuyType);
    }
    void DealBuyXiaKe(MPacketRespon mpr)
    {
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.EnableAllClick = false;
        // BuyContinue is handed to the view panel as a callback, which lets it repeat the last
        // recruit type.
        ContinueGet     = new GameEvent.ContinueRecruit(BuyContinue);
        idListXiaKeGet  = mpr.ProtoRespon.BuyXiaKeRespon.IDXiakeList;
        if (!IsContinueBuy)
        {
            PublicAudioPlayer.PlaySound("battle_recruit");
            // Types 4 and 3 use the ling_3 and ling_2 effects; any other type N uses ling_N, so
            // type 1 uses ling_1.
            if (idBuyType == 4)
            {
                Util.CreateObj(PublicDataManager.Instance.pathParticles + "ling_3", new Vector3(50, 0, 0), "PanelShop");

            }
            else if (idBuyType == 3)
            {
                Util.CreateObj(PublicDataManager.Instance.pathParticles + "ling_2", new Vector3(50, 0, 0), "PanelShop");
            }
            else
            {
                Util.CreateObj(PublicDataManager.Instance.pathParticles + "ling_" + idBuyType, new Vector3(50, 0, 0), "PanelShop");
            }

            // Results appear after a 2-second Invoke, and clicks stay disabled until then.
            Invoke("ShowXiakeViewPanel", 2);
        }
        else
        {
            ShowXiakeViewPanel();
        }
        // Reset after every reply, so only the reply to a BuyContinue call skips the effect.
        IsContinueBuy = false;
    }
    void ShowXiakeViewPanel()
    {
        UIFactory.Instance.ShowXiakeView(idListXiaKeGet, ContinueGet, idBuyType);              
        IsUpdate = true;
        UIFactory.Instance.EnableAllClick = true;
    }
    void DealStrongRespon(MPacketRespon mpr)
    {
        UIFactory.Instance.HiddenWaitBar();
    }
    #region test
    void GetXiakeRequest()
    {
        GetXiakeRequest req = new GetXiakeRequest();
        req.TypeRequest = 0;
        req.ProtoCMD    = CommandID.GetXiaKe;
        MSocketService.Instance.SendProBuf(req, DealGetXiake);
    }
    void DealGetXiake(MPacketRespon mpr)
    {
        UIFactory.Instance.FloatTip("Get:"+mpr.RetCodeMsg);
        UIFactory.Instance.HiddenWaitBar();
    }
    #endregion
    #region test
    public override void Start()
    {
        base.Start();
        UIFactory.Instance.EnableAllClick = true;
    }
    public void OnSelectChange()
    {
    }
    void Test()
    {
        MDBFactory.Instance.ReadEquipStrongInfo(null, ShowEqupInfo);

    }
    void ShowEqupInfo()
    {
        
    }
    #endregion

    void UpdateShopList()
    {
        XiaKeShopList shopList = MDBFactory.Instance.ShopXiaKeList;
        if (shopList == null || shopList.ShopList == null)
        {
            return;
        }
        // Copies each server slot into the MXiaKeShop at the same index. The loop runs over the
        // server array's length, and null entries in ShopList are skipped.
        for (int i = 0; i < shopList.ShopList.Length; i++)
        {
            if (ShopList[i] != null)
            {
                ShopList[i].ShopInfo = shopList.ShopList[i];   
            }
        }
        GoldPriceSpec.text = shopList.PriceSpec.ToString();
        MDBFactory.Instance.UpdateLearnNext();
    }
    #region 界面显示
    public override void OnEnable()
    {
        IsUpdate = true;
    }
    void Update()
    {
        if (IsUpdate)
        {
            IsUpdate = false;
            UIStartApp.Instance.HiddenHaiMa(true);
            UpdateShopList();
            UIStartApp.Instance.HiddenHaiMa(false);
        }
 
    }
    #endregion
}

/*
 * Requests MChengJiuInfo entries with a_id and showNum 6. On reply it reads the current and
 * maximum values, the list and an optional reward, then updates the slider. OnShowTab hides the
 * panel and requests a_id 0, and DealStream shows the panel again.
 */
using UnityEngine;

public class UIChengJiu : MNetBehaviour 
{
    public MChenJTitleList titleList;
    public MChengJiuList chengjiuList;
    public UIHPSlider slierCurrent;
    public UIChengJiu()
    {
    }

    public void OnEnable()
    {
        MNGUITools.HiddenObject(gameObject);
    }

    public void Request(int index)
    {
        MHttpInfo http = MHttpInfo.GetGameHttpInfo(this, MProtocal.ChengJiu);
        http.AddField("a_id", index);
        http.AddField("showNum", 6);
        http.SendRequest();
    }

    public override void DealStream(MBinaryReader br)
    {
        MNGUITools.ShowObject(gameObject);
        short value = br.ReadShort();
        short max = br.ReadShort();
        chengjiuList.ReadList(br);
        ReadRewards(br);
        DealFinish(br);

        slierCurrent.UpdateValue(max, value);
    }

    void ReadRewards(MBinaryReader br)
    {
        // The reward amounts follow only when this flag is true; when it is false, reading moves
        // straight on to DealFinish.
        bool isSuceed = br.ReadBoolean();
        if (isSuceed)
        {
            UserConfig.AddMoney(br.ReadShort(), true);
            UserConfig.AddLinYun(br.ReadShort(), true);
            UserConfig.AddShengWang(br.ReadShort(), false);
            int i = br.ReadInt();
        }

        MDebug.Log("Rewards:" + isSuceed);
    }

    void OnShowTab()
    {
        OnEnable();
        Request(0);
    }
}

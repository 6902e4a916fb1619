/*
 * Popup that plays the battle_new sound on Start and, unless a Lua override handles InitInfo, sets
 * its title to the JingMai8 text followed by the given string.
 */
using UnityEngine;

public class MUIJingMaiLevelup : MUIPanel
{
    public UILabel TitleInfo;
    public MUIButton buttonOk;
    public override void Start()
    {
        PublicAudioPlayer.PlaySound("battle_new");
        base.Start();
    }

    public void InitInfo(string Info)
    {
        if (CallLuaMethod("InitInfo", new object[] { gameObject, Info }) != null)
        {
            return;
        }
        TitleInfo.text =  Txt.GetString("JingMai8")+Info;
       
    }

}

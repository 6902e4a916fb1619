/*
 * A button that, when Lua does not take the click, opens an alert with the refine luck description
 * from LvUpInfo; its callback DealInfo does nothing.
 */
using UnityEngine;
using ProtoBuf;
using ProtoItem;

public class MUISophisticationButton : MEquipButton
{
	public static new string ModuleName = "muisophitsticationbutton_lua";
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public override void OnClick()
    {
        if (Util.LuaToTakeOver (ModuleName + ".OnClick", new object[] { gameObject }))
            return;


        UIFactory.Instance.AlertInfo(Txt.GetString("EquipLabel23"), MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyDesc, string.Empty, DealInfo);
    }
    private void DealInfo()
    {

    }
}

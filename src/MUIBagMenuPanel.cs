/*
 * Bag menu panel. On start it reads the minimum level and VIP values for the advanced equipment
 * button from text resources, then reruns that button's OnEnable so they apply. Any click except
 * close focuses the bag menu entry, then the base handler runs and the panel is destroyed.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;

public class MUIBagMenuPanel : MUIPanel
{
    public MBTGameMenu BTAdvanceEquip;
    public GameObject goBG;
    public override void Start()
    {
        base.Start();
        // int.Parse throws if either text entry is not a whole number.
        BTAdvanceEquip.LevelMin = int.Parse(Txt.GetString("ShenZhuangLevelMin"));
        BTAdvanceEquip.VipMin = int.Parse(Txt.GetString("ShenZhuangVipMin"));

        BTAdvanceEquip.OnEnable();
    }

    /// <summary>
    /// 执行Menu
    /// </summary>
    /// <param name="go"></param>
    public override void HandleClick(GameObject go)
    {

        if (!UIFactory.IsClick(go, "ButtonClose"))
        {
            UIFactory.Instance.GameFramePanel.MenuList.FocusMenu("PanelBagMenuList");
        }
        base.HandleClick(go);
        DestoryPanel();
    }
    public void OnTweenFinish()
    {
        // After the tween, the background is hidden only when the learning check for this panel
        // passes.
        if (MDBFactory.Instance.CheckPanelLearn(gameObject))
        {
            MNGUITools.DeActiveObject(goBG);
        }
    }
}

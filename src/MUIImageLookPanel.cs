/*
 * Restores the last opened view when the panel wakes. MDBFactory.ImageLookStageTemp holds two
 * parts split by "_": the first chooses the main tab and the second the sub tab. The role tab only
 * selects tabs. The equip and BaoWu tabs also hide the tab strip and their progress object, show
 * their own content, and move and resize the background to a fixed layout. All of this happens in
 * Awake and sets CurrentSelect on the MUISelected fields.
 */
using UnityEngine;

public class MUIImageLookPanel : MUIPanel 
{
    public MUISelected MyZhuTab;
    public MUISelected MyXiaKeTab;
    public MUISelected MyEquipTab;
    public MUISelected MyBaoWuTab;
    public GameObject ObjAllBG;
    public GameObject ObjTopLine;
    public UISprite ObjBG;
    public GameObject ObjTab;
    public GameObject EquipJD;
    public GameObject BaoWuJD;
    public GameObject ObjCenter;
    public GameObject ObjEquip;
    public GameObject ObjBaoWu;
    public UILabel TxtTitle;

    public static string ModuleName = "muiimagelookpanel_lua";
    void Awake()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Awake", this.gameObject)) return;
        //内存中保存着上次打开的界面，打开对应的界面
        string MyImageTab = MNGUITools.SplitString(MDBFactory.Instance.ImageLookStageTemp, "_")[0];
        // A first part other than "0", "1" or "2" matches no case and leaves every tab as set in
        // the scene.
        switch (MyImageTab)
        {
            case "0":
                MyZhuTab.CurrentSelect = "TabRole";
                // A sub tab value with no matching case leaves MyXiaKeTab's selection unchanged.
                string MyZhuImageTab = MNGUITools.SplitString(MDBFactory.Instance.ImageLookStageTemp, "_")[1];
                switch (MyZhuImageTab)
                {
                    case "0":
                        MyXiaKeTab.CurrentSelect = "TabZY";
                        break;
                    case "1":
                        MyXiaKeTab.CurrentSelect = "TabXE";
                        break;
                    case "2":
                        MyXiaKeTab.CurrentSelect = "TabZL";
                        break;
                }
                break;
            case "1":
                MyZhuTab.CurrentSelect = "TabEquip";

                // The equip layout hides the tab strip and EquipJD and shows ObjEquip. It then
                // moves the background, top line and center to fixed positions and sets the
                // background height to 616. The BaoWu case repeats this with its own objects and
                // title.
                MNGUITools.SetActive(ObjTab, false);
                MNGUITools.SetActive(EquipJD, false);
                MNGUITools.SetActive(ObjEquip, true);

                ObjAllBG.transform.localPosition = new Vector3(0, 185, 0);
                ObjTopLine.transform.localPosition = new Vector3(0, 266, 0);
                ObjCenter.transform.localPosition = new Vector3(0, -50, 0);
                ObjBG.height = 616;
                TxtTitle.text = Txt.GetString("PanelImageLook4");

                // Sub tab values "0" to "3" map to TabWQ, TabKJ, TabTK and TabXL, in that order.
                string MyEquipImageTab = MNGUITools.SplitString(MDBFactory.Instance.ImageLookStageTemp, "_")[1];
                switch (MyEquipImageTab)
                {
                    case "0":
                        MyEquipTab.CurrentSelect = "TabWQ";
                        break;
                    case "1":
                        MyEquipTab.CurrentSelect = "TabKJ";
                        break;
                    case "2":
                        MyEquipTab.CurrentSelect = "TabTK";
                        break;
                    case "3":
                        MyEquipTab.CurrentSelect = "TabXL"; 
                        break;
                }
                break;
            case "2":
                MyZhuTab.CurrentSelect = "TabBaoWu";

                MNGUITools.SetActive(ObjTab, false);
                MNGUITools.SetActive(BaoWuJD, false);
                MNGUITools.SetActive(ObjBaoWu, true);

                ObjAllBG.transform.localPosition = new Vector3(0, 185, 0);
                ObjTopLine.transform.localPosition = new Vector3(0, 266, 0);
                ObjCenter.transform.localPosition = new Vector3(0, -50, 0);
                ObjBG.height = 616;
                TxtTitle.text = Txt.GetString("PanelImageLook5");

                // Only "0" and "1" are handled here, selecting TabMJ or TabSQ.
                string MyBaoWuImageTab = MNGUITools.SplitString(MDBFactory.Instance.ImageLookStageTemp, "_")[1];
                switch (MyBaoWuImageTab)
                {
                    case "0":
                        MyBaoWuTab.CurrentSelect = "TabMJ";
                        break;
                    case "1":
                        MyBaoWuTab.CurrentSelect = "TabSQ";
                        break;
                }
                break;
        }
    }
}

/*
 * Shows a guide tip. On Confim it closes itself, advances the learning step and then runs the
 * stored tip delegate, entering the main UI first when needed.
 */
using UnityEngine;


/// <summary>
/// 导航提示UI
/// </summary>
public class UINewFucntionTip : MUIPanel {
    public UILabel labelTitle;
    public UILabel labelTip;
    public UILabel labelDesc;
    public GameObject goConfirm;
    public UISprite spriteGirl;
    public MRoleLearnShow roleShow;
    private NetEvent.TipArrowDelegate tipDailogDeleg;
    public override void HandleClick(GameObject go) {
        if (UIFactory.IsClick(go, "Confim")) {
            DestoryPanel();
            MDBFactory.Instance.LearnMoveNext();
            if (tipDailogDeleg != null) {
               // Outside the main menu, or when the current step needs a main panel that is not
               // showing, the delegate is registered for PanelGameMain and the main UI is entered
               // instead of calling it directly.
               if (!UIFactory.Instance.GameFramePanel.IsMainMenu) {
                        UIFactory.Instance.AddEventDeleg("PanelGameMain", tipDailogDeleg);
                        UIFactory.Instance.EnterMainUI();
                }else {
                   if (MDBFactory.Instance.LearnCurrentBase !=null &&MDBFactory.Instance.LearnCurrentBase.IsNeedMainPanel && !UIFactory.Instance.GameFramePanel.IsMainPanelShow) {
                        UIFactory.Instance.AddEventDeleg("PanelGameMain", tipDailogDeleg);
                        UIFactory.Instance.EnterMainUI();
                    } else { tipDailogDeleg(); }
                }
                
               
                
            }
           
        }
    }
    public override void Start() {
        PublicAudioPlayer.PlaySound("guide1");
        UIFactory.Instance.HiddenWaitBar();
        base.Start();
    }

    public override void OnEnable() {
        UIFactory.AddTweenBounceInScale(goConfirm.gameObject, 0.4f);
    }

    public void ShowTip(string sFucntion, string sSpriteName, string Desc, NetEvent.TipArrowDelegate tipDeleg) {
        MNGUITools.DeActiveObject(spriteGirl.gameObject);
        // The labels are filled and the delegate is kept until Confim is clicked; when it is null,
        // confirming only closes the tip and advances the step.
        labelTip.text = sFucntion;
        labelDesc.text = Desc;
        tipDailogDeleg = tipDeleg;
        MNGUITools.ActiveObject(spriteGirl.gameObject);
    }
}

/*
 * Opens a framed panel. ShowPanel first restores the button list, foreground background and title,
 * then activates itself, styles the title text and points the close button at root. The
 * four-argument form then hides the background or menu on request, and OnDisable shows them again
 * so the next opening starts complete.
 */
using UnityEngine;

public class UIGameBG : MonoBehaviour
{
    public UILabel lableTitle;
    //可能会没有title lable,在gameobject上面
    public UISprite spriteBG;
    public BottonBack closeButton;
    public GameObject goButtonList = null, goBGForword = null,goTitle=null;
    void OnDisable() {
        MNGUITools.ShowObject(goButtonList);
        MNGUITools.ShowObject(goBGForword);
        MNGUITools.ShowObject(goTitle);
    }
    public void ShowPanel(string title, GameObject root,bool ShowBG,bool ShowMenuList) {
        ShowPanel(title,root);
        if (!ShowBG) {
            MNGUITools.HiddenObject(goBGForword);
        }
        if (!ShowMenuList) {
            MNGUITools.HiddenObject(goButtonList);
        }
    }
    public void ShowPanel(string title, GameObject root) {
        this.OnDisable();
        MNGUITools.ActiveObject(this.gameObject);
        if (lableTitle != null) {
            lableTitle.font = FactoryNGUI.FontTitle;
            lableTitle.effectStyle = UILabel.Effect.Shadow;
            lableTitle.text = Txt.GetString(title);
            lableTitle.MakePixelPerfect();
        }
        if (closeButton != null) {
            closeButton.root = root;
        }


    }
}

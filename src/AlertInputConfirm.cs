/*
 * On click, sends the non-empty input text to goReceiver's sFunction method via SendMessage and
 * hides goRoot; empty or null input only shows an error tip.
 */
using UnityEngine;

public class AlertInputConfirm : MonoBehaviour {

    public GameObject goRoot;
    public UIInput inputText;

    public GameObject goReceiver;
    public string sFunction = "ConfirmInput";
    void OnClick()
    {
        string sInput = inputText.text;
        if (sInput == null || sInput.Length <= 0)
        {
            FactoryNGUI.ShowFloatTip(FactoryNGUI.GetErrorString("InputError") + "\n" + FactoryNGUI.GetString("InputNull") + "!");
            return;
        }
        goReceiver.SendMessage(sFunction, sInput, SendMessageOptions.DontRequireReceiver);
        MNGUITools.DeActiveObject(goRoot);
    }
}

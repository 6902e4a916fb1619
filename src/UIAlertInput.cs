/*
 * Points the confirm button at a new receiver and prefills the input only with a non-empty
 * default, otherwise keeping the previous text.
 */
using UnityEngine;

public class UIAlertInput : MonoBehaviour {
    public AlertInputConfirm inputConfirm;
    
    public GameObject goReceiver;
    public string sFunction = "ConfirmInput";

    public void UpdateInfo(GameObject receiver, string sDefault) {
        inputConfirm.goReceiver = receiver;
        if (sDefault != null && sDefault.Length > 0)
        {
            inputConfirm.inputText.text = sDefault;
        }
    }
}

/*
 * Holds eleven UIInput fields and an OK button. ShowDlg stores a target object and method name,
 * then shows the dialog. Clicking OK sends that message to the target and hides the dialog, so
 * ShowDlg must run before any click.
 */
using UnityEngine;

public class AnimaitonDlg : MonoBehaviour 
{
	
	public UIInput inputIdle;
	public UIInput inputIdleAtt;
	public UIInput inputAttack1;
	public UIInput inputAttack2;
	public UIInput inputDamage;
	public UIInput inputDie;
	public UIInput inputWin;
	public UIInput inputLose;
	public UIInput inputContend;
	public UIInput inputParry;
	public UIInput inputReady;
	
	public GameObject buttonOk;
    private GameObject callbackObj;
    private string callbackFun;
	
	void Awake () 
	{
		// Assigning onClick rather than adding to it replaces any handler already on the button.
		UIEventListener.Get(buttonOk).onClick = ButtonOkClick;
	}

    void ButtonOkClick(GameObject button)
    {
        // DontRequireReceiver lets a target without the named method pass silently instead of
        // raising an error.
        callbackObj.SendMessage(callbackFun, SendMessageOptions.DontRequireReceiver);
        Util.Deactivate(transform);
    }

    public void ShowDlg(GameObject aCallbackObj, string aCallbackFun)
    {
        callbackObj = aCallbackObj;
        callbackFun = aCallbackFun;

        Util.Activate(transform);
    }
	
}

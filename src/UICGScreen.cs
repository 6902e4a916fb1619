/*
 * A CG screen that hides goHidden when it is enabled and points its skip button at a receiver and
 * function. The skip button is hidden when no receiver is given.
 */
using UnityEngine;

public class UICGScreen : MonoBehaviour {

	public MTCGSkip skipButton;
	public GameObject[] goHidden;

	void OnEnable()
	{
		MNGUITools.ActiveObject(goHidden,false);
	}

    public void SetSkip(GameObject go, string sfuntion)
    {
        if (go == null) 
        {
            MNGUITools.HiddenObject(skipButton.gameObject);
        }
        else 
        {
            skipButton.goReceiver = go;
            skipButton.sFunction = sfuntion;
        }
    }
}

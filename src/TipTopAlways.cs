/*
 * ShowTip activates the object and sets the label text, and AlphaCompleted deactivates the object
 * again.
 */
using UnityEngine;

public class TipTopAlways : UnityEngine.MonoBehaviour 
{

    public UILabel lableTip;

	public TipTopAlways ()
	{
	}

    public void ShowTip(string tip)
    {
        MNGUITools.ActiveObject(gameObject);
        lableTip.text = tip;
    }

    void AlphaCompleted()
    {
        MNGUITools.DeActiveObject(gameObject);
    }
}

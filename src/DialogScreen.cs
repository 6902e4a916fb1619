/*
 * Puts a text on a label through a newly added MWriter and hands that writer the receiver, the
 * function name and, when isClose is set, this object as root.
 */
using UnityEngine;

public class DialogScreen : MonoBehaviour {
	public UILabel text;
	public GameObject goReceiver;
	public string sFunction = string.Empty;
	
	private MWriter mWriter;
	public string Text{
		set
		{
			text.text = value;
			// The old writer is destroyed first, so Init configures the new writer.
			DestroyImmediate(text.gameObject.GetComponent<MWriter>());
			mWriter = text.gameObject.AddComponent<MWriter>();
		}
	}

	public void Init(GameObject receiver,string sFunction,string txt,bool isClose)
	{
		this.Text = txt;
		mWriter.goReveicer = receiver;
		mWriter.sFunctoin = sFunction;
		if(isClose)
			mWriter.root = base.gameObject;
		else
			mWriter.root = null;
	}
}

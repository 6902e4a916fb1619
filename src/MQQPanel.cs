using UnityEngine;

/// <summary>
/// Emoticon picker of the chat screen. ShowSmiley opens it (or closes it when open) for an
/// input; clicking one of its smileys appends that smiley's code to the input and closes it.
/// A smiley's code is the name of its object, the symbol sequence the chat font draws as it.
/// </summary>
public class MQQPanel : MonoBehaviour
{
	public UIButton[] smileys;

	private UIInput inputTarget;

	void Start()
	{
		foreach (UIButton bt in smileys)
		{
			UIEventListener.Get(bt.gameObject).onClick = OnSmiley;
		}
	}

	public void ShowSmiley(UIInput input)
	{
		inputTarget = input;
		MNGUITools.SetActive(gameObject, !gameObject.activeSelf);
	}

	private void OnSmiley(GameObject go)
	{
		if (inputTarget != null)
		{
			inputTarget.value = inputTarget.value + go.name;
		}
		MNGUITools.SetActive(gameObject, false);
	}
}

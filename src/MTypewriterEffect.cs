using UnityEngine;

/// <summary>
/// Types the text of the UILabel it sits on, charsPerSecond letters a second, then sends
/// sFunctoin to goReveicer and hides root when one is set.
/// </summary>
public class MTypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 40;
    public GameObject goReveicer;
    public string sFunctoin = "TypeOver";
    public GameObject root;

    protected UILabel mLabel;
    protected string mText;
    protected int mOffset = 0;
    protected float mNextChar = 0f;

    private bool isFinished;

    void Update()
    {
        if (mLabel == null)
        {
            // (Re)starts on the label's current text.
            mLabel = GetComponent<UILabel>();
            if (mLabel == null)
            {
                return;
            }
            mText = mLabel.text ?? string.Empty;
            mOffset = 0;
            mNextChar = 0f;
            mLabel.text = string.Empty;
            isFinished = false;
        }

        if (mOffset < mText.Length)
        {
            if (mNextChar <= Time.time)
            {
                mOffset++;
                mNextChar = Time.time + 1f / Mathf.Max(1, charsPerSecond);
                mLabel.text = mText.Substring(0, mOffset);
            }
        }
        else if (!isFinished)
        {
            isFinished = true;
            if (goReveicer != null && !string.IsNullOrEmpty(sFunctoin))
            {
                goReveicer.SendMessage(sFunctoin, SendMessageOptions.DontRequireReceiver);
            }
            if (root != null)
            {
                NGUITools.SetActive(root, false);
            }
        }
    }
}

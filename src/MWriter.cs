/*
 * Extends the typewriter effect with a completion check, a restart, and a way to show the whole
 * text at once.
 */
using UnityEngine;

public class MWriter : MTypewriterEffect
{
    public bool isDone
    {
        set
        {
        }
        // True when there is no text or the reveal offset has reached the text length.
        get
        {
            if (mText == null)
            {
                return true;
            }
            return mOffset >= mText.Length;
        }
    }
    
    public void Reset()
    {
        mLabel = null;
        mOffset = 0;
        mNextChar = 0f;
    }

    /// <summary>
    /// Needs both mLabel and mText to be set.
    /// </summary>
    public void Done()
    {
        mLabel.text = mText;
        mOffset = mText.Length;
    }     
}

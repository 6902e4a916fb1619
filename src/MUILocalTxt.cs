using UnityEngine;

/// <summary>
/// Localizes the UILabel it sits on: the label's text is the key. Disable it to keep a text
/// set by code.
/// </summary>
public class MUILocalTxt : MonoBehaviour
{
    private string sKey;

    void OnEnable()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        if (sKey == null)
        {
            sKey = label.text;
        }
        if (!string.IsNullOrEmpty(sKey))
        {
            label.text = Txt.GetString(sKey);
        }
    }
}

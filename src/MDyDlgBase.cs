using UnityEngine;

/// <summary>
/// Dialog that pops in when shown and hides when closed.
/// </summary>
public class MDyDlgBase : MonoBehaviour
{
    public void ShowNormal()
    {
        MNGUITools.ActiveObject(gameObject);
        transform.localScale = Vector3.one * 0.5f;
        TweenScale.Begin(gameObject, 0.2f, Vector3.one);
    }

    public void CloseNormal()
    {
        MNGUITools.DeActiveObject(gameObject);
    }
}

using UnityEngine;

/// <summary>
/// Back button: hides root (the screen it closes) and shows the screen it was opened from.
/// </summary>
public class BottonBack : MonoBehaviour
{
    public GameObject root;

    private GameObject goBack;

    /// <summary>
    /// goRoot was hidden to open the current screen; with isBack a click shows it again.
    /// </summary>
    public void SetBackRoot(GameObject goRoot, bool isBack)
    {
        goBack = isBack ? goRoot : null;
    }

    public void OnClick()
    {
        if (root != null)
        {
            NGUITools.SetActive(root, false);
        }
        if (goBack != null)
        {
            NGUITools.SetActive(goBack, true);
            goBack = null;
        }
    }
}

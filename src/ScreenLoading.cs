using UnityEngine;

/// <summary>
/// Modal loading cover behind MFactory.showWait/hiddenWait; it registers itself as
/// MFactory.sLoading when it wakes.
/// </summary>
public class ScreenLoading : MonoBehaviour
{
    public GameObject goLoading;

    void Awake()
    {
        MFactory.sLoading = this;
    }

    void OnDestroy()
    {
        if (MFactory.sLoading == this)
        {
            MFactory.sLoading = null;
        }
    }

    public void showLoading()
    {
        MNGUITools.ActiveObject(goLoading);
    }

    public void stopLoading()
    {
        MNGUITools.DeActiveObject(goLoading);
    }
}

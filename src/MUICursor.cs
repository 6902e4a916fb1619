using UnityEngine;

/// <summary>
/// Sprite that follows the pointer while an item is dragged.
/// </summary>
public class MUICursor : MonoBehaviour
{
    private static MUICursor mInstance;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Hides the drag sprite.
    /// </summary>
    public static void Clear()
    {
        if (mInstance != null)
        {
            NGUITools.SetActive(mInstance.gameObject, false);
        }
    }
}

using UnityEngine;

/// <summary>
/// Gold of the player in the HUD. The owner of the value sets IsUpdate when it changes; the label is redrawn on the next frame.
/// </summary>
public class MGold : MonoBehaviour
{
    public static bool IsUpdate = true;

    public UILabel lableNums;

    void OnEnable()
    {
        IsUpdate = true;
    }

    void Update()
    {
        if (!IsUpdate)
        {
            return;
        }
        IsUpdate = false;
        if (lableNums != null)
        {
            lableNums.text = UserConfig.Gold.ToString();
        }
    }
}

using UnityEngine;

/// <summary>
/// Experience of the main role in the HUD. The owner of the value sets isUpdate when it changes; the label is redrawn on the next frame.
/// </summary>
public class MExpItem : MonoBehaviour
{
    public static bool isUpdate = true;

    public UILabel lableNums;

    void OnEnable()
    {
        isUpdate = true;
    }

    void Update()
    {
        if (!isUpdate)
        {
            return;
        }
        isUpdate = false;
        if (lableNums != null)
        {
            lableNums.text = MRoleInfo.RoleCurrent == null ? string.Empty : MRoleInfo.RoleCurrent.Exp.ToString();
        }
    }
}

/*
 * A tip panel that hides the joystick button while it is active and shows it again when it is
 * deactivated.
 */
using UnityEngine;

public class UITipGirl : MonoBehaviour 
{
    public GameObject goJoyButton;
    public UILabel lableTxt;   
    public string Txt
    {
        set { lableTxt.text = value; }
    }

    void OnEnable()
    {        
        MNGUITools.DeActiveObject(goJoyButton);
    }
    void OnDisable()
    {        
        MNGUITools.ActiveObject(goJoyButton);
    }
    
    /// <summary>
    /// 完全执行动画后，回调函数
    /// </summary>
    void MoveOver()
    {        
        // Deactivating here triggers OnDisable, which restores the joystick button.
        MNGUITools.DeActiveObject(gameObject);    //  等到界面动画完成再隐藏
    }
}

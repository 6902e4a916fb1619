/*
 * Maps slider values 0 to 1 onto a Y rotation of ±180 degrees around roteDefault; e.g. 0.75 gives
 * 180 + 0.25 × 360 = 270.
 */
using UnityEngine;

/// <summary>
/// 角色旋转
/// </summary>
public class RoleRote : MonoBehaviour {

    public UISlider slider;

    public float roteDefault=180;
    public void OnSliderChange()
    {
        float scale = slider.value;
        float distance = scale-0.5f;


        transform.localEulerAngles = new Vector3(0,roteDefault+360f*distance,0); 
    }
}

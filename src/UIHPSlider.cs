/*
 * Sets the slider from current and max, and writes current in green text over max into the label;
 * either widget may be absent.
 */
using UnityEngine;

public class UIHPSlider : MonoBehaviour
{
    public UISlider slider;
    public UILabel lableNums;
    public void UpdateValue(long current, long max) {
        if (slider != null) {
            MNGUITools.SetSliderValue(slider, current, max);
        }
        if (lableNums != null) {
            lableNums.text = Txt.GetGreenTxt(current.ToString()) + "/" + max;
        }
    }
}

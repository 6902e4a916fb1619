/*
 * Draws a value as a bar with an optional label. UpdateValue clamps the current value to the
 * maximum and shows the ratio as the fill amount of a filled sprite. For other sprite types it
 * sets the width instead, scaled from the width captured in Awake. The label shows either what is
 * left or "current/max".
 */
using UnityEngine;

public class MSliderBar : MonoBehaviour {

    public UISprite spriteValue;
    public UILabel lableNums;
    public bool isShowLeft;
    public int sliderWidth;
    public bool IsInit;

    void Awake()
    {
        if (spriteValue == null)
        {
            return;
        }
        // IsInit stops a preset sliderWidth from being overwritten by the sprite's current width.
        if (!IsInit)
        {
            sliderWidth = spriteValue.width;
            IsInit = true;
        }
    }
    public void UpdateValue(int numsCurrent, int numsMax)
    {
        if (numsCurrent > numsMax)
        {
            numsCurrent = numsMax;
        }
        int numsOne = numsCurrent;
        if (numsOne <= 0)
        {
            numsOne = 0;
        }
        if (numsOne > numsMax)
        {
            numsOne = numsMax;
        }
        // The ratio uses numsCurrent, which is clamped only from above, so a negative value gives
        // a negative ratio. The width branch floors that at 0. For example, 30 of 120 gives 0.25,
        // which is 50 pixels of a 200-pixel bar.
        float fCurrentValue = (float)numsCurrent;
        float fMaxValue = (float)numsMax;
        float valueChange = 0;

        if (numsOne <= numsMax)
        {
            valueChange = fCurrentValue / fMaxValue;
        }

        if (spriteValue.type == UIBasicSprite.Type.Filled)
        {
            spriteValue.fillAmount = valueChange;
        }
        else
        {
            int width = (int)(sliderWidth * valueChange);
            if (width <= 0)
            {
                width = 0;
            }
            spriteValue.width = width;
        }
        if (lableNums != null)
        {
            if (isShowLeft)
            {
                // The label shows the maximum minus the value, floored at 0. For example, 30 of
                // 120 shows 90, and a value at or above the maximum shows an empty label.
                int iLeft = numsMax - numsOne;
                if (iLeft <= 0)
                {
                    lableNums.text = string.Empty;
                }
                else
                {
                    lableNums.text = iLeft.ToString();
                }
            }
            else
            {
                lableNums.text = numsCurrent + "/" + fMaxValue;
            }
        }

    }

}

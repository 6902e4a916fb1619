/*
 * Shows hit points on a slider whose fill is HP divided by max HP. SetHp sets the fill and labels
 * at once. SetHpFlash first lays a fading reddish copy of the fill sprite over the bar, then calls
 * SetHp. SetHpAni moves the fill toward the new HP through repeated OnAddVal calls, which share
 * the four float fields.
 */
using UnityEngine;

public class MDySliderHpBar : MUISlider
{
    public UILabel labelHpL;
    public UILabel labelHpR;

    float tempHp;
    float curHp;
    float maxHp;
    float addStep;
    
    public void SetHp(float aHp, float aMaxHp)
    {
        value = aHp / (float)aMaxHp;
        if (labelHpL != null)
        {
            labelHpL.text = ((int)aHp).ToString();
        }
        if (labelHpR != null)
        {
            labelHpR.text = ((int)aMaxHp).ToString();
        }
        // A fill of zero or less shows "0" and hides the bar.
        if (value <= 0)
        {
            if (labelHpL != null)
            {
                labelHpL.text = "0";
            }
            alpha = 0;
        }
        else
        {
            alpha = 1;
        }
    }

    public void SetHpFlash(float aHp, float aMaxHp)
    {
        GameObject clone = (GameObject.Instantiate(foregroundWidget.gameObject) as GameObject);
        clone.name = "AllHpFlashBG";
        clone.transform.parent = foregroundWidget.transform.parent;
        clone.transform.localPosition = foregroundWidget.transform.localPosition;
        clone.transform.localScale = foregroundWidget.transform.localScale;
        clone.GetComponent<UISprite>().spriteName = "bar_1";
        TweenAlpha talpha = TweenAlpha.Begin(clone, 0.5f, 0f);
        UIWidget widget = clone.GetComponent<UIWidget>();
        widget.color = new Color(0.97f, 0.45f, 0.45f, 0.8f);
        widget.depth = 2;

        // The flash copy removes itself after 0.5 s, when its fade ends.
        DestroySelf des = clone.AddComponent<DestroySelf>();
        des.delayTime = 0.5f;


        SetHp(aHp, aMaxHp);
    }

    public void SetHpAni(float aLastHp, float aHp, float aMaxHp)
    {
        tempHp = aLastHp;
        curHp = aHp;
        maxHp = aMaxHp;
        float count = aHp - aLastHp;
        // The change is split into a hundred steps, one per 0.01 s tick: going from 20 to 70 gives
        // 0.5 per tick.
        addStep = count / 100;
        InvokeRepeating("OnAddVal", 0f, 0.01f);
    }

    void OnAddVal()
    {
        // Only rising HP animates. When the new HP is not above the last one, the first tick snaps
        // to it and stops.
        if (tempHp < curHp)
        {
            tempHp = tempHp + addStep;
        }
        else
        {
            tempHp = curHp;
            CancelInvoke("OnAddVal");
        }
        value = tempHp / (float)maxHp;

        if (value <= 0)
        {
            alpha = 0;
        }
        else
        {
            alpha = 1;
        }
    }
}

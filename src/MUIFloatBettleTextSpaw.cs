/*
 * Sets up a battle text float that only schedules a fade-out, 0.8 s after fDelay, and is destroyed
 * when the fade ends.
 */
using UnityEngine;

public class MUIFloatBettleTextSpaw : MUIFloatSpaw 
{
    public override void SetFloatObj(object objData)
    {
        AlphaOut(0.8f, 0.7f);
    }

    void MoveSlow()
    {
        Upper(0.1f, 1.5f, 80, null);
    }
}

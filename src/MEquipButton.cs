using UnityEngine;

/// <summary>
/// Button of the equipment panels; clicks go to the owning panel like any MUIButton.
/// </summary>
public class MEquipButton : MUIButton
{
}

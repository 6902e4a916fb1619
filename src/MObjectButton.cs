using UnityEngine;

/// <summary>
/// Check-box row button of the object check-box panel; clicks go to the owning panel.
/// </summary>
public class MObjectButton : MUIButton
{
}

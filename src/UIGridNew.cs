using UnityEngine;

/// <summary>
/// Grid that lays out only its active children (hidden menu entries leave no gap) and calls
/// onReposition after each layout.
/// </summary>
public class UIGridNew : UIGrid
{
}

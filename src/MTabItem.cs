using UnityEngine;

/// <summary>
/// Tab of an MUISelected tab bar.
/// </summary>
public class MTabItem : MSelectItem
{
}

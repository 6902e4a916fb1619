using UnityEngine;

/// <summary>
/// A formation slot that role icons are dropped on; Tag is the slot's position id as text (read as
/// a byte, MPlayerIcon).
/// </summary>
public class MPointZhen : MonoBehaviour
{
    public string Tag;
}

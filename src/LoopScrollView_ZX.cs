using UnityEngine;

/// <summary>
/// Recycling scroll view of the list test scene.
/// </summary>
public class LoopScrollView_ZX : MonoBehaviour
{
}

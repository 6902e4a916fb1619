using UnityEngine;

/// <summary>
/// Attack-power number of a role icon.
/// </summary>
public class MAtkNums : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// Root of the game's own behaviours (MNetBehaviour and, through it, the panels). It adds nothing
/// to MonoBehaviour; the subclasses declare their own Unity messages.
/// </summary>
public class MBaseBehaviour : MonoBehaviour
{
}

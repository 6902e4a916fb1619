using UnityEngine;

/// <summary>
/// Reward icon row of the role view; ID is the rewarded item.
/// </summary>
public class MDlgRewardItem : MonoBehaviour
{
    public int ID;
}

using UnityEngine;

/// <summary>
/// Holder of the monster avatar shown in the role dialog (UIRoleDialog.avatarShow).
/// </summary>
public class MMonsterShow : MonoBehaviour
{
}

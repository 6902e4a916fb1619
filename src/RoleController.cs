using UnityEngine;

/// <summary>
/// Controller on a role model: holds the model's ground shadow, which a panel hides where the
/// shadow does not fit (MUIRoleViewPanel).
/// </summary>
public class RoleController : MonoBehaviour
{
    public GameObject shadowObj;
}

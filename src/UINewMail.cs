/*
 * Fills the mail target input with a selected role's name, ignoring a null role.
 */
using UnityEngine;

public class UINewMail : MonoBehaviour {

	public UIInput inputTarget = null;

	public UIInput inputContent = null;

	public void RoleSelected(MRoleInfo role)
	{
        if (role == null)
        {
            return;
        }
        inputTarget.text = role.Name;
	}
}

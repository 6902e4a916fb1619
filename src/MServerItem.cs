/*
 * A list row that shows an MServerInfo's name and role name, and hands the stored info to the
 * server panel when it is clicked.
 */
using UnityEngine;

public class MServerItem:MListItem
{
    private MServerInfo serverInfo;
    public UILabel lableName;
    public UILabel lableStatus;
    public UILabel lableRoleName;
    public MUIServerPanel ServerPanel;
    public override void SetItemObj(object obj)
    {
        // obj must be an MServerInfo, because the lines below read its fields.
        this.serverInfo = obj as MServerInfo;
        this.lableName.text=this.serverInfo.Name;

        // A null or empty role name hides the role label and clears it, so a reused row shows no
        // stale name.
        if (this.serverInfo.RoleName != null && this.serverInfo.RoleName.Length > 0)
        {
            MNGUITools.ActiveObject(this.lableRoleName.gameObject);
            this.lableRoleName.text = this.serverInfo.RoleName;
        }
        else
        {
            MNGUITools.DeActiveObject(this.lableRoleName.gameObject);
            this.lableRoleName.text = string.Empty;
        }         
        base.SetItemObj(obj);
    }

    public override void OnClick()
    {
        // SetItemObj must have run first, or the panel receives null.
        this.ServerPanel.SelectServer(serverInfo);
    }
}

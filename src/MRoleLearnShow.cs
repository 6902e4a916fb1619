/*
 * Builds a role model once under this object for a preview. The first CreatRole call creates it,
 * places, turns and scales it, moves it to this object's layer, and turns cameraRole. Later calls
 * only reset this object's layer to 21.
 */
using UnityEngine;

public class MRoleLearnShow : MonoBehaviour
{
    public Camera cameraRole;
    private GameObject goRoleView;
    public void CreatRole(string sPanelParent) {
        NGUITools.SetLayer(gameObject,21);
            if (goRoleView == null) {
                goRoleView = Game.Instance.CreateBoss(9999999,sPanelParent);
                goRoleView.transform.parent = this.gameObject.transform;
                goRoleView.transform.localPosition = new Vector3(0, 0, -150);
                goRoleView.transform.localEulerAngles = new Vector3(0, -180, 0);
                goRoleView.transform.localScale = new Vector3(120, 120, 120);
                NGUITools.SetLayer(goRoleView,this.gameObject.layer);
                
				cameraRole.transform.localEulerAngles = new Vector3(0, 6, 0);
            }
    }

}

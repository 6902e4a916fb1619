/*
 * Hides every object in goActive whenever this component is enabled; ActiveObj shows them again. A
 * null array is skipped.
 */
using UnityEngine;

public class UIActiveObj : MonoBehaviour {
    public GameObject[] goActive;
    void OnEnable() {
        if (goActive != null) {
            foreach (GameObject go in goActive) {
                MNGUITools.HiddenObject(go);
            }
        }
    }
    void ActiveObj() {
        if (goActive != null) {
            foreach (GameObject go in goActive) {
                MNGUITools.ShowObject(go);
            }
        }
    }
}

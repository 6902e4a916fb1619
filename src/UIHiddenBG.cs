/*
 * A click deactivates every object listed in goHidden.
 */
using UnityEngine;

public class UIHiddenBG : MonoBehaviour {
    public GameObject[] goHidden;
    void OnClick() {
        MNGUITools.ActiveObject(goHidden, false);
    }
}

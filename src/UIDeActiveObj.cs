/*
 * Hides every object in goActive each time this component is enabled, skipping a null array.
 */
using UnityEngine;

public class UIDeActiveObj : MonoBehaviour
{
    public GameObject[] goActive;
	void OnEnable () {
	    if(goActive!= null){
            foreach (GameObject go in goActive) {
                MNGUITools.HiddenObject(go);
            }
        }
    }
}

/*
 * Assigns a layer to a GameObject and all of its descendants through two static overloads. The
 * Transform overload also logs a separator line and the name of each object it visits.
 */
using UnityEngine;

public class MLayer {

	void Start () {
	
	}
	
	void Update () {
	
	}

    /** 
     * Sets the layer of the gameObject and also every child of it
     */
    public static void SetLayerRecursively(Transform obj, int aLayer)
    {
        MDebug.Log("==================================");
        foreach (Transform trans in obj.GetComponentsInChildren<Transform>())
        {
            trans.gameObject.layer = aLayer; MDebug.Log(trans.gameObject.name);
        }
            
    }

    public static void SetLayerRecursively(GameObject obj, int aLayer)
    {
        // GetComponentsInChildren returns the root's own Transform as well, so the root also gets
        // the new layer. With the default includeInactive of false, it skips inactive descendants.
        foreach (Transform trans in obj.GetComponentsInChildren<Transform>())
        {
            trans.gameObject.layer = aLayer;
        }

    }

}

/*
 * A MonoBehaviour whose Start and Update have no body.
 */
using UnityEngine;

public class MBagViewItem : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}

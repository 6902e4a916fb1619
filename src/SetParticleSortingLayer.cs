/*
 * On Start, copies sortingLayerName onto the renderer of this object's particle system so it draws
 * in that sorting layer.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {

	public string sortingLayerName;

	void Start () {
		particleSystem.renderer.sortingLayerName = sortingLayerName;
	}
}

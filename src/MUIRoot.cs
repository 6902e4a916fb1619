/*
 * Holds the normal and alert UI cameras; it has no per-frame logic.
 */
using UnityEngine;

public class MUIRoot : MonoBehaviour {
    public Camera CameraUINormal;
    public Camera CameraUIAlert;

    void Start() {
    }

    void Update() {
    }
}

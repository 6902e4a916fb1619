/*
 * Turns this object to face its layer's camera each frame; the camera is looked up once, at Start.
 */
using UnityEngine;

public class UIFloatCamera : MonoBehaviour
{
    Camera camera;
    void Start()
    {
        camera = NGUITools.FindCameraForLayer(gameObject.layer);
    }
    void Update()
    {
        transform.LookAt(camera.transform);
    }
}

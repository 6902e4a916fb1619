// Stand-in for CameraFollow of the Unity 2D platformer sample's scripts (which no registry serves): the camera that follows the player.
using UnityEngine;

/// <summary>
/// While enabled, moves the camera's x and y a share (smooth x time, per second) of the way toward
/// the object tagged "Player" each frame; z is kept.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public float smooth = 8f;

    private Transform player;

    void Awake()
    {
        GameObject go = GameObject.FindGameObjectWithTag("Player");
        player = go != null ? go.transform : null;
    }

    void LateUpdate()
    {
        if (player == null)
        {
            return;
        }
        Vector3 pos = transform.position;
        Vector3 target = player.position;
        float t = Mathf.Clamp01(smooth * Time.deltaTime);
        transform.position = new Vector3(Mathf.Lerp(pos.x, target.x, t), Mathf.Lerp(pos.y, target.y, t), pos.z);
    }
}

using UnityEngine;

/// <summary>
/// Destroys its object delayTime seconds after it starts (set delayTime right after adding it).
/// </summary>
public class DestroySelf : MonoBehaviour
{
    public float delayTime = 0f;

    void Start()
    {
        Destroy(gameObject, delayTime);
    }
}

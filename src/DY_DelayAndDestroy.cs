using UnityEngine;

/// <summary>
/// Effect that removes itself destroyTime seconds after it starts. The time is read at Start, so
/// it can still be set right after the effect is instantiated.
/// </summary>
public class DY_DelayAndDestroy : MonoBehaviour
{
    public float destroyTime = 1f;

    void Start()
    {
        Destroy(gameObject, destroyTime);
    }
}

using UnityEngine;

/// <summary>
/// Small object helpers.
/// </summary>
public static class MTools
{
    /// <summary>
    /// Destroys go (at the end of the frame); a null or already destroyed object is ignored.
    /// </summary>
    public static void DestoryObj(GameObject go)
    {
        if (go != null)
        {
            Object.Destroy(go);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the baked lightmap of a scene object: the renderers' lightmap indexes are taken when
/// it wakes and put back by UpdateLightMap (after models are swapped and assets unloaded).
/// </summary>
public class LightmapUpdate : MonoBehaviour
{
    private readonly Dictionary<Renderer, int> lightmapIndexes = new Dictionary<Renderer, int>();

    void Awake()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            lightmapIndexes[r] = r.lightmapIndex;
        }
    }

    public void UpdateLightMap()
    {
        foreach (KeyValuePair<Renderer, int> pair in lightmapIndexes)
        {
            if (pair.Key != null)
            {
                pair.Key.lightmapIndex = pair.Value;
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Empty component; it adds no behaviour beyond MonoBehaviour.
/// </summary>
public class SdkConectorHero : MonoBehaviour {
}

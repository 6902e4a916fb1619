using UnityEngine;

/// <summary>
/// Base of the old lists: subclasses keep their data, set isUpdate and rebuild the rows from
/// goTemple in their Update.
/// </summary>
public class MBaseList : MonoBehaviour
{
    /// <summary>
    /// Row template cloned for each element.
    /// </summary>
    public GameObject goTemple;

    /// <summary>
    /// The rows must be rebuilt.
    /// </summary>
    public bool isUpdate;
}

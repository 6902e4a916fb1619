using UnityEngine;

/// <summary>
/// Group of tab pages; EnableNotify asks the request pages under it for their data again.
/// </summary>
public class UISelections : MonoBehaviour
{
    public void EnableNotify()
    {
        foreach (MUIRequestPanel page in GetComponentsInChildren<MUIRequestPanel>())
        {
            page.Request();
        }
    }
}

using UnityEngine;

/// <summary>
/// Panel filled from an HTTP request. The button that opens it calls Request each time it is
/// shown; the reply comes back through MNetBehaviour's DealStream.
/// </summary>
public class MUIRequestPanel : MNetBehaviour
{
    public virtual void OnEnable()
    {
    }

    public virtual void Request()
    {
    }
}

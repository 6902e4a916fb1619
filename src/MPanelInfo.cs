/*
 * Holds one panel GameObject behind a read-write property.
 */
using UnityEngine;

public class MPanelInfo  {
    GameObject goPanel;

    public GameObject PanelObj
    {
        get { return goPanel; }
        set {goPanel = value ; }
    }
}

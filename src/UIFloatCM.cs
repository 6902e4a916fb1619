/*
 * Pins a name label above a target's renderer. Each LateUpdate places the label at the top of the
 * bounds, slightly offset. The label is shown or hidden along with this component and is destroyed
 * with it.
 */
using UnityEngine;

public class UIFloatCM : UIBaseFloat
{
    public string sText = "UnKnow";
    public Color cText = Color.cyan;
    bool isShow = true;
    static GameObject baseFloat;
    static UILabel uLableBase;
    public UILabel uLabelFloatText;
    static GameObject uFloat;

    public override void Start()
    {
        base.Start();
        InitNGUIFloat();
    }

    /// <summary>
    /// Enabling or disabling this component shows or hides the label's object.
    /// </summary>
    void OnEnable()
    {
        Show = true;
    }

    void OnDisable()
    {
        Show = false;
    }

    public void InitNGUIFloat()
    {
    }

    public bool Show
    {
        get { return isShow; }
        set
        {
            isShow = value;
            if (uLabelFloatText != null)
            {
                NGUITools.SetActive(uLabelFloatText.gameObject, isShow);
            }
        }
    }

    void OnDestroy()
    {
        DestroyLabel();
    }

    public void DestroyLabel()
    {
        if (uLabelFloatText != null)
        {
            MTools.DestoryObj(uLabelFloatText.gameObject);
        }
    }

    public void Follow()
    {
        if (uLabelFloatText == null)
        {
            return;
        }
        // Takes the screen point at the top of the bounds, then moves it 13 pixels up and 20 left,
        // so (300, 200) becomes (280, 213). With no target camera it starts from (0, 0).
        Vector3 v3 = PointGoScreen(true);
        v3.y += 13;
        v3.x -= 20;
        Vector3 v3Pos = uiCamera.ScreenToWorldPoint(v3);
        // Fixes the depth at 1 in UI world space.
        v3Pos.z = 1;
        uLabelFloatText.transform.position = v3Pos;
    }
    public void LateUpdate()
    {
        Follow();
    }

    public void Upper(MFloat mf)
    {

    }

    /// <summary>
    /// Does nothing until a label is assigned.
    /// </summary>
    public void Init(string name, Color color)
    {
        if (uLabelFloatText != null)
        {
            uLabelFloatText.text = name;
            uLabelFloatText.color = color;
        }
    }

    public void StartUpper(MFloat mf)
    {
        Upper(mf);
    }
}

/*
 * Shows an HP bar over a target. Start creates the slider from a shared template under the float
 * root if none is assigned. Each Update then places the bar just below the top of the target's
 * bounds. Health is kept as current and maximum values, and each change sets the slider to their
 * ratio.
 */
using UnityEngine;

public class UIFloatHP : UIBaseFloat
{
    public string sText = "UnKnow";
    public Color cText = Color.cyan;
    bool isFollow = false;
    static GameObject uSliderHPBase;
    public UISlider uSliderHP;
    bool isShow = false;
    public int iMaxHP = 100;
    public int iCurrentHP = 100;
    public override void Start()
    {
        base.Start();       
        InitNGUIFloat();
        // Following starts only after the slider exists, so Update does not position a missing
        // bar.
        isFollow = true;
    }

    public void InitNGUIFloat()
    {
        if (uSliderHP == null)
        {
            // The slider is created from the static template as a child of the float root, not of
            // this object, which is why DestroyHP removes it explicitly.
            uSliderHP = NGUITools.AddChild(FactoryNGUI.FloatRoot, uSliderHPBase).
            GetComponent<UISlider>();            
        }
    }

    public bool Show
    {
        get { return isShow; }
        set
        {
            isShow = value;
            if (uSliderHP != null)
            {
                if (value)
                {
                    uSliderHP.gameObject.ActiveObject();
                }
                else
                {
                    uSliderHP.gameObject.DeActiveObject();
                }
            }
        }
    }


    void OnDestroy()
    {
        DestroyHP();
    }

    public void DestroyHP()
    {
        if (uSliderHP != null)
        {
            MTools.DestoryObj(uSliderHP.gameObject);
        }
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so on the first enable an unassigned slider does not exist
        // yet and only isShow is recorded.
        Show = true;
    }

    void OnDisable()
    {
        Show = false;
    }

    public void Follow()
    {
        if (uSliderHP == null)
        {
            return;
        }
        Vector3 v3 = PointGoScreen(true);
        // Moves 20 pixels left and 2 down from the top of the bounds, so (300, 200) becomes (280,
        // 198).
        v3.x -= 20;
        v3.y -= 2;

        Vector3 v3Pos = uiCamera.ScreenToWorldPoint(v3);
        v3Pos.z = 1;
        uSliderHP.transform.position = v3Pos;
    }

    public int MaxHP
    {
        get
        {
            return iMaxHP;
        }
        set
        {
            iMaxHP = value;
            // Setting a new maximum refills health to that value and sets the slider to 1.
            CurrentHP = value;
        }
    }

    public int CurrentHP
    {
        set
        {
            iCurrentHP = value;
            // Float division avoids integer truncation, so 30 of 100 gives 0.3, and a maximum of 0
            // gives infinity or NaN. Values are not clamped, so health can go below zero. This
            // needs uSliderHP to exist.
            float fValue = value;
            float fMax = iMaxHP;
            uSliderHP.sliderValue = fValue / fMax;
        }
        get
        {
            return iCurrentHP;
        }
    }

    public void UpdateHP(int hp)
    {
        // hp is damage: 100 current minus 25 gives 75, and the slider shows 0.75.
        CurrentHP = iCurrentHP - hp;
    }

    public void Update()
    {
        if (isFollow)
        {            
            Follow();
        }
    }
}

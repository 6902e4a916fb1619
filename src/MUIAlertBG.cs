/*
 * Turns the attached widget into an oversized backdrop when the component starts: it activates the
 * object, applies a translucent dark tint unless disabled, stretches the widget and sizes a
 * BoxCollider to 800 by 1024.
 */
using UnityEngine;

public class MUIAlertBG : MonoBehaviour {
    public enum BGType { AlertFrame = 0, AlertNormal = 1, AlertFullScreen, Custom };

    public MUIAlertBG.BGType TypeBackGround;

    public UIWidget widgetBG;

    //是否禁用色彩设置
    public bool IsDisableColorSet = false;
    public Color mColor = Color.white;

	// Use this for initialization
	void Start () {
        MNGUITools.ActiveObject(gameObject);
        widgetBG = GetComponent<UIWidget>();
        //设置默认透明颜色值
        if (!IsDisableColorSet)
        {
                widgetBG.color = MNGUITools.GetColor(17, 17, 17, 180);
        }

        //防止某些情况下背景框太小
        widgetBG.width = 2000;
        widgetBG.height = 4000;

        // An existing collider is reused; one is added only when none is attached, so the size
        // below always has a target.
        BoxCollider bCol = GetComponent<BoxCollider>();
        if (bCol == null)
        {
            bCol = gameObject.AddComponent<BoxCollider>();
        }

        bCol.size = new Vector3(800, 1024, 0);
	}

    // Update is called once per frame
    void Update()
    {
	}


}

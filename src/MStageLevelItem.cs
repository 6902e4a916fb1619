using UnityEngine;
using ProtoGameRespon;
using ProtoItem;

/// <summary>
/// One difficulty row of the stage panel (MUIStageLevelPanel.levelItems): the rewards of the
/// difficulty and its start and quick-finish buttons (named ButtonStartN / ButtonFinishN for the
/// panel), which are usable only as IsCanStart and IsCanFinish say.
/// </summary>
public class MStageLevelItem : MonoBehaviour
{
    public static string ModuleName = "mstagelevelitem_lua";

    public UILabel lableExp;
    public UILabel lableMoney;
    public GameObject btStart;
    public GameObject btFinish;

    public LevelProp PropInfo;
    public PveStageInfo StageInfo;

    private bool isCanStart;
    private bool isCanFinish;

    public bool IsCanStart
    {
        get { return isCanStart; }
        set
        {
            isCanStart = value;
            SetButton(btStart, value);
        }
    }

    public bool IsCanFinish
    {
        get { return isCanFinish; }
        set
        {
            isCanFinish = value;
            SetButton(btFinish, value);
        }
    }

    public void SetItemObj(LevelProp prop)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, prop))
            return;

        PropInfo = prop;
        if (lableExp != null)
        {
            lableExp.text = prop.GiftExpXiaKe.ToString();
        }
        if (lableMoney != null)
        {
            lableMoney.text = prop.GiftMoney.ToString();
        }
        MNGUITools.ActiveObject(gameObject);
    }

    /// <summary>
    /// A button with a UIButton is greyed out, one without is hidden.
    /// </summary>
    private static void SetButton(GameObject bt, bool isCan)
    {
        if (bt == null)
            return;
        UIButton button = bt.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = isCan;
        }
        else
        {
            MNGUITools.SetActive(bt, isCan);
        }
    }
}

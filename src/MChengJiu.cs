using UnityEngine;

/// <summary>
/// Achievement row (legacy HTTP list): name, progress and rewards. The get button shows once
/// the progress is full and the rewards are not taken yet.
/// </summary>
public class MChengJiu : MonoBehaviour
{
    public UILabel lableName;
    public UILabel lableNums;
    public UILabel lableMoney;
    public UILabel lableExp;
    public UILabel lableLingYun;
    public UILabel lableShengWang;
    public MGetCJRewards btGet;
    public UISprite spriteDone;

    private MChengJiuInfo mInfo;

    public MChengJiuInfo Info
    {
        get { return mInfo; }
        set
        {
            mInfo = value;
            lableName.text = value.IsOpen ? value.Name : Txt.GetGrayTxt(value.Name);
            lableNums.text = value.Nums + "/" + value.NumsMax;
            lableMoney.text = value.Money.ToString();
            lableExp.text = value.Exp.ToString();
            lableLingYun.text = value.LingYun.ToString();
            lableShengWang.text = value.ShengWang.ToString();

            // The button asks the panel this row sits in for this row's achievement.
            btGet.chengjiu = this;
            btGet.chengjiuUI = NGUITools.FindInParents<UIChengJiu>(gameObject);
            MNGUITools.SetActive(btGet.gameObject, value.IsOpen && !value.IsDone && value.Nums >= value.NumsMax);
            MNGUITools.SetActive(spriteDone.gameObject, value.IsDone);
        }
    }
}

/*
 * A floating damage or info label like UIFloatText, driven by an MFloat. Init must come first: it
 * stores the MFloat and its IsBig flag and only then assigns Text, because the Text setter reads
 * both. Upper shifts the label sideways at random, sets up a delayed rise of 100 units, and turns
 * on following.
 */
using UnityEngine;

public class UIUppderText : UIBaseFloat
{
    public UILabel uLabel;
    private bool isBig;
    private MFloat mFloat;

    public override void Start()
    {
    }
  
    public void SpawnAt(GameObject target, Transform parent)
    {
        Target = target;
        // Reparenting changes localScale, so the scale read before it is restored through Size.
        Vector3 scale = transform.localScale;
        transform.parent = parent;
        Size = scale;
    }
    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    public GameObject Target
    {
        get { return target; }
        set
        {
            target = value;
            // InitRender runs on every assignment of the target.
            InitRender(target);
        }
    }

    public void Init(MFloat mFloat)
    {
        this.mFloat = mFloat;
        this.isBig=mFloat.IsBig;
        Text = mFloat.Text;
    }

    /// <summary>
    /// 上浮
    /// </summary>
    public override void Upper()
    {
        TweenPosition tween = TweenPosition;
        // The rise starts 1.5 s after Upper and takes 2 s.
        tween.delay = 1.5f;
        tween.duration = 2;

        // The random sideways offset from GetRandom(-10,10) is applied before from and to are
        // read, so the whole rise keeps that offset.
        float rdm = MNGUITools.GetRandom(-10,10);
        transform.localPosition = new Vector3(transform.localPosition.x + rdm, transform.localPosition.y, transform.localPosition.z);

        tween.from = transform.localPosition;
        tween.to = transform.localPosition + Vector3.up * 100;
        
        FollowTarget = true;
    }
    #region  属性

    public Vector3 Size
    {
        get { return uLabel.transform.localScale; }
        set { uLabel.transform.localScale = value; }
    }

    public Color TextColor
    {
        set { uLabel.color = value; }
        get { return uLabel.color; }
    }

    public string Text
    {
        get { return uLabel.text; }
        set
        {
            string strValue = value;
            // Signed values: big ones use font 6, others font 3 with an outline; minus is red,
            // plus is green, and the text is shown as given.
            if (strValue.StartsWith("-") || strValue.StartsWith("+"))
            {
                if(isBig)
                {
                     uLabel.font = FactoryNGUI.GetFontNums(6);
                }
                else
                {
                    uLabel.font = FactoryNGUI.GetFontNums(3);
                    uLabel.effectStyle = UILabel.Effect.Outline;
                }
                uLabel.text = strValue;
                if (strValue.StartsWith("-"))
                {
                    uLabel.color = Color.red;
                }
                else
                {
                    uLabel.color = Color.green;
                }
            }
            else if(mFloat.IsPropTxt)
            {
                uLabel.color = Color.green;
                uLabel.effectStyle = UILabel.Effect.Outline;
                uLabel.font = FactoryNGUI.GetFontNums(5);
                uLabel.text = strValue;  
            }
            else
            {
                uLabel.font = FactoryNGUI.GetFontNums(5);
                uLabel.effectStyle = UILabel.Effect.Outline;
                uLabel.text = FactoryNGUI.GetString(strValue);
            }
            uLabel.MakePixelPerfect();


            // The 0.2 s scale tween is aimed at the pixel-perfect scale just set, so the pop ends
            // at the label's natural size.
            TweenScale tweens = uLabel.GetComponent<TweenScale>();
            if (tweens == null)
            {
                tweens = uLabel.gameObject.AddComponent<TweenScale>();
            }
            tweens.to = uLabel.transform.localScale;
            tweens.duration = 0.2f;
        }
    }
    #endregion
}

/*
 * Starts a fade on this object either once when the component starts or on every enable, depending
 * on triger; other trigger values start nothing. StartFade passes the component itself, duration
 * and color to FactoryNGUI, choosing FadeIn or FadeOut from the fade field. Both completion
 * callbacks are empty, so nothing follows the fade here.
 */
using ProtoEnum;
using UnityEngine;

public class MFadePanel : MonoBehaviour,IFadeIn,IFadeOut  {
    public GameObject reciver;
    public string callWhenFinish;
    public UIPropties.TweenTriger triger = UIPropties.TweenTriger.OnEnable;
    public UIPropties.Fade fade = UIPropties.Fade.FadeIn;  
    public float duration = 0.8f;
    public  Color color = Color.white;

    void Start()
    {
        if (triger == UIPropties.TweenTriger.OnStart)
        {
            StartFade();
        }
    }

    void OnEnable()
    {
        if (triger == UIPropties.TweenTriger.OnEnable)
        {
            StartFade();
        }
    }

    private void StartFade()
    {
        if (fade == UIPropties.Fade.FadeIn)
        {
            FactoryNGUI.FadeIn(this,duration, color);
        }
        else
        {
            FactoryNGUI.FadeOut(this, duration, color);
        }
    }
    #region  IFadeOut 成员

    public void FadeOutCompelted()
    {
    }

    #endregion

    #region IFadeIn 成员

    public void FadeInCompleted()
    {
    }

    #endregion
}

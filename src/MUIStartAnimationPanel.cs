/*
 * Plays an intro sequence of image, sprite and text entries. The first image fades in, then a
 * bounce-in scale plays on its matching sprite and its description types out. After a pause the
 * image fades out while the next image is put in place, and the cycle repeats from the bounce. The
 * four lists are indexed in parallel. Idex and Stage track progress, so HandleClick can finish the
 * current step early. When the last entry fades out, the music stops, AnimationOK is called and
 * the panel is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public class MUIStartAnimationPanel : MUIPanel
{
    /// <summary>
    /// Play reads this as the first entry to show and then increments it, so from then on the
    /// current entry is Idex - 1.
    /// </summary>
    public int Idex;

    public NetEvent.UIEventDelegate AnimationOK;

    private TweenAlpha ta;

    public List<Texture> MyImageList = new List<Texture>();

    public List<string> MyDesList = new List<string>();

    public List<UITexture> MyTextureList = new List<UITexture>();

    public List<UILabel> MyLableList = new List<UILabel>();

    public List<UISprite> MyXiang = new List<UISprite>();

    /// <summary>
    /// Step marker read by HandleClick: In, Txt, TxtDelay, Out, or empty between steps.
    /// </summary>
    public string Stage = string.Empty;

    public static string ModuleName = "muistartanimationpanel_lua";

    private void Start()
    {
        if(Util.LuaToTakeOver(ModuleName+".Start", new object[]{gameObject}))
            return;

        MDebug.Log("Start");

        //清屏
        for (var i = 0; i < MyTextureList.Count; i++)
        {
            // Clears textures, hides labels and shrinks the sprites to zero scale, so nothing
            // appears before its own step runs.
            MyTextureList[i].mainTexture = null;
        }

        for (var i = 0; i < MyLableList.Count; i++)
        {
            MyLableList[i].text = null;
            MyLableList[i].enabled = false;
        }

        for (var i = 0; i < MyXiang.Count; i++)
        {
            MyXiang[i].transform.localScale = Vector3.zero;
        }

        PublicAudioPlayer.PlayMusic(4);
        Play();
    }

    private void Play()
    {

        if (Util.LuaToTakeOver(ModuleName + ".Play", new object[] { gameObject }))
            return;

        Stage = "In";
        MyTextureList[Idex].mainTexture = MyImageList[Idex];
        MyTextureList[Idex].alpha = 0;
        // A new TweenAlpha is added on each fade; ta keeps only the latest one, so HandleClick can
        // cut it short.
        ta = MyTextureList[Idex].gameObject.AddComponent<TweenAlpha>();
        ta.@from = 0f;
        ta.to = 1;
        ta.duration = 1f;
        ta.ResetToBeginning();
        // When the fade finishes, DanIn continues the sequence.
        ta.onFinished.Add(new EventDelegate(DanIn));
        ta.method = UITweener.Method.EaseIn;
        ta.Play();
        // Example: with Idex 0, entry 0 is shown and Idex becomes 1, so later steps use Idex - 1 =
        // 0.
        Idex++;
    }

    private void EffectOut()
    {
        if (Util.LuaToTakeOver(ModuleName + ".EffectOut", new object[] { gameObject }))
            return;

        //动画加到底了
        if (Idex >= MyImageList.Count)
        {
        }
        else
        {
            // The next image is assigned to its own texture while the current one fades, so it is
            // already there when the current one is gone.
            MyTextureList[Idex].mainTexture = MyImageList[Idex];
        }

        Stage = "Out";
        MyTextureList[Idex - 1].alpha = 0;
        ta = MyTextureList[Idex - 1].gameObject.AddComponent<TweenAlpha>();
        ta.@from = 1f;
        ta.to = 0;
        ta.duration = 1f;
        ta.ResetToBeginning();
        ta.onFinished.Add(new EventDelegate(DanOut));
        ta.method = UITweener.Method.EaseOut;
        ta.Play();
    }

    private void DanIn()
    {
        if (Util.LuaToTakeOver(ModuleName + ".DanIn", new object[] { gameObject }))
            return;

        UIFactory.AddTweenBounceInScale(MyXiang[Idex - 1].gameObject, 0.4f);
        Stage = string.Empty;
        CancelInvoke("DanInDelay");
        // Defers DanInDelay through Invoke; cancelling first keeps a pending call from running it
        // twice.
        Invoke("DanInDelay", 0f);
    }

    private void DanInDelay()
    {
        if (Util.LuaToTakeOver(ModuleName + ".DanInDelay", new object[] { gameObject }))
            return;

        Stage = "Txt";
        // The typewriter effect gets this panel as goReveicer and types 10 characters per second.
        // The text is set after the effect is attached.
        MyLableList[Idex - 1].gameObject.AddComponent<MTypewriterEffect>().goReveicer = gameObject;
        MyLableList[Idex - 1].gameObject.GetComponent<MTypewriterEffect>().charsPerSecond = 10;
        MyLableList[Idex - 1].text = "     " + Txt.GetString(MyDesList[Idex - 1]);
    }

    private void DanOut()
    {
        if (Util.LuaToTakeOver(ModuleName + ".DanOut", new object[] { gameObject }))
            return;

        //动画加到底了
        if (Idex >= MyImageList.Count)
        {
            // Reached once Idex equals the image count, e.g. 3 images with Idex 3 after the last
            // fade-out.
            PublicAudioPlayer.StopMusic();
            MDebug.Log("AnimationOK");
            AnimationOK();
            DestoryPanel();
        }
        else
        {
            Stage = string.Empty;
            // Moves to the next entry, whose texture EffectOut has already assigned.
            Idex++;
            UIFactory.AddTweenBounceInScale(MyXiang[Idex - 1].gameObject, 0.4f);
            CancelInvoke("DanInDelay");
            Invoke("DanInDelay", 0f);
        }
    }

    public void TypeOver()
    {
        if (Util.LuaToTakeOver(ModuleName + ".TypeOver", new object[] { gameObject }))
            return;

        Stage = "TxtDelay";
        MDebug.Log("TxtOK");
        CancelInvoke("EffectOut");
        // Once typing ends, the text stays for two seconds before the fade-out starts.
        Invoke("EffectOut", 2f);
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
            return;

        MDebug.Log("Next");
        // Each click ends the current step at once. A fade is stopped at its final alpha and its
        // finish handler is called directly. Typing is replaced by the full text. The TxtDelay
        // wait is skipped. An empty Stage ignores the click.
        if (Stage == "In")
        {
            if (ta != null)
            {
                ta.enabled = false;
                DestroyObject(ta);
                MyTextureList[Idex - 1].alpha = 1;
            }
            DanIn();
        }
        else if (Stage == "Out")
        {
            if (ta != null)
            {
                ta.enabled = false;
                DestroyObject(ta);
                MyTextureList[Idex - 1].alpha = 0;

            }
            DanOut();
        }
        else if (Stage == "Txt")
        {
            // Removing the typewriter before setting the full text stops it from typing over the
            // finished label.
            if (MyLableList[Idex - 1].gameObject.GetComponent<MTypewriterEffect>() != null)
            {
                DestroyObject(MyLableList[Idex - 1].gameObject.GetComponent<MTypewriterEffect>());
                MyLableList[Idex - 1].text = "     " + Txt.GetString(MyDesList[Idex - 1]);

            }
            else
            {
                MyLableList[Idex - 1].text = "     " + Txt.GetString(MyDesList[Idex - 1]);
            }
            TypeOver();
        }
        else if (Stage == "TxtDelay")
        {
            // Cancelling the pending invoke keeps EffectOut from running a second time after the
            // direct call.
            CancelInvoke("EffectOut");
            EffectOut();
        }


    }
}

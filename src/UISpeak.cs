/*
 * A speech bubble that tracks a target on screen, sizes its background to the text, and on timeout
 * destroys itself and sends a named message to a receiver. Spaw stores the text and marks it
 * pending. The next LateUpdate applies it through Txt, and Follow repositions the bubble every
 * frame.
 */
using UnityEngine;

public class UISpeak : UIBaseFloat
{
    public UILabel labelTxt;
    public UISprite spriteBG;
    public GameObject goReciver;
    /// <summary>
    /// 消息结束函数
    /// </summary>
    public string sFunction;


    private string txtSpeak;
    private bool isUpdateTxt;


    public override void Start()
    {
        
    }

    public void Spaw(GameObject go, string txt)
    {
        SpawnAt(go);
        txtSpeak = txt;
        isUpdateTxt = true;
    }



    #region  属性

    public string Txt
    {
        set
        {
            labelTxt.text = value;
            Vector3 oldSize = spriteBG.transform.localScale;
            // gap is the height beyond one line, in pixels: relativeSize.y 2 with font size 20
            // gives 20. A gap of 1 or less counts as one line, so the width is fitted to the label
            // plus 20; otherwise the width is kept. In both cases the height grows by gap + 10
            // from the current scale.
            float gap = (labelTxt.relativeSize.y - 1) * labelTxt.font.size;
            if (gap <= 1)
            {
                float width = MNGUITools.CalculateLabelWidth(labelTxt);                
                spriteBG.transform.localScale = new Vector3(width + 20, oldSize.y + gap + 10, oldSize.z);
            }
            else
            {                
                spriteBG.transform.localScale = new Vector3(oldSize.x, oldSize.y + gap + 10, oldSize.z);
            }            
              
            // Each assignment also moves the background down by 10 local units.
            spriteBG.transform.localPosition = new Vector3(spriteBG.transform.localPosition.x, spriteBG.transform.localPosition.y - 10, spriteBG.transform.localPosition.z);
        }
    }
    #endregion

    public  void Follow()
    {
        Vector3 pos = TargetPointGoScreen(true);
        // The bubble sits 15 pixels above the target point and is converted to UI space with z set
        // to 1.
        pos.y = pos.y + 15;

        Vector3 spritePos = uiCamera.ScreenToWorldPoint(pos);
        spritePos.z = 1f;
        transform.position = spritePos;
    }    

    /// <summary>
    /// 超时处理
    /// </summary>
    void ShowTimeOut()
    {  
       // Destroy takes effect after the current frame, so the message below is still sent.
       DestroyObject(gameObject);

        if(goReciver!=null)
        {
            // With DontRequireReceiver, nothing fails if the receiver has no method named
            // sFunction.
            goReciver.SendMessage(sFunction, SendMessageOptions.DontRequireReceiver);
        }
    }  
    
    void LateUpdate()
    {
        if(isUpdateTxt)
        {
            isUpdateTxt = false;
            Txt = txtSpeak;
        }
        Follow();
    }
}

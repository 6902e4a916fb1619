/*
 * Keeps one overlay sprite positioned over this object and spawns floating sprite copies on
 * request. Start creates the overlay from the uSpriteBase prefab under uPanel. Each LateUpdate
 * first applies any pending sprite-name change, then moves the overlay to this object's screen
 * point, then drains the queue that StartUpper fills. Name changes are deferred through a dirty
 * flag, while color and size go straight to the overlay, so those members need the overlay to
 * exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFloatSpriteCM : UIBaseFloat
{
    public string spriteName= "star_big_on";

    static GameObject baseFloat=null;
    //遮罩层Prefab
    GameObject uSpriteBase=null;
    public UIFloatSprite uSprite;
    List<MFloat> listUppers = null;
    /// <summary>
    /// Dirty flag: the SpriteName setter sets it and UpdateSprite clears it.
    /// </summary>
    private bool isUpdate;

    public override void Start()
    {        
        base.Start();
        InitNGUIFloat();
    }

    /// <summary>
    /// 初始化NGUI遮罩
    /// </summary>
    public void InitNGUIFloat()
    {
        if(uSpriteBase==null)
        {
            
        }

        // Only one overlay is created; later calls leave the existing one in place.
        if (uSprite == null)
        {
            uSprite = ((GameObject)GameObject.Instantiate(uSpriteBase)).GetComponent<UIFloatSprite>();

            uSprite.Target = gameObject;
            // The local position and scale are put back after reparenting, because assigning
            // transform.parent keeps world values and changes the local ones.
            Vector3 pos = uSprite.transform.localPosition;
            uSprite.transform.parent = uPanel.transform;

            uSprite.transform.localPosition = pos;
            uSprite.uSprite.spriteName=spriteName;
            uSprite.transform.localScale = uSpriteBase.transform.localScale;
            uSprite.uSprite.MakePixelPerfect();
        }                
    }

    /// <summary>
    /// 跟随目标
    /// </summary>
    public void Follow()
    {
        if (uSprite == null) return;  
       
        // The result of PointGoScreen is treated as a screen point and converted into UI world
        // space, with z pinned to 1.
        Vector3 spritePos = PointGoScreen(true);
        Vector3 pos = uiCamera.ScreenToWorldPoint(spritePos);
        pos.z = 1f;
        uSprite.transform.position = pos;
        
    }    

    public void LateUpdate()
    {
        UpdateSprite();
        Follow();

        // Requests are handled oldest first and the queue is emptied within the same frame, so
        // several StartUpper calls in one frame spawn their sprites together.
        if(listUppers!=null&&listUppers.Count>0)
        {
            while (listUppers.Count>0)
            {
                MFloat mFloat= listUppers[0];
                Upper(mFloat);
                listUppers.RemoveAt(0);
            }
        }

    }

    void OnDestroy()
    {
        // The overlay was instantiated on its own and parented under uPanel, so it is destroyed
        // explicitly here.
        if (uSprite != null)
        {
            Destroy(uSprite.gameObject);
        }
    }

    private void Upper(MFloat mf)
    {
        // Each request spawns a new UIFloatSprite from the prefab under FactoryNGUI.FloatRoot,
        // shows the current spriteName in white, places it, and starts its pop-in and rise.
        UIFloatSprite uText = ((GameObject)GameObject.Instantiate(uSpriteBase)).GetComponent<UIFloatSprite>();
        uText.SpawnAt(gameObject, FactoryNGUI.FloatRoot.transform);
        uText.Init(spriteName, Color.white);
        uText.ChangePosition();
        uText.Upper();
    }

    public void Init(string spriteName,Color color)
    {
        SpriteName=spriteName;
        SpriteColor = color;
    }
    #region  属性

    public Vector3 Size
    {
        get { return uSprite.transform.localScale; }
        set { uSprite.transform.localScale = value; }
    }
    #endregion


    public void StartUpper(MFloat mf)
    {
        // The queue is created on the first request.
        if (listUppers == null) listUppers = new List<MFloat>(0);
        listUppers.Add(mf);
    }

    #region  属性

    public Color SpriteColor
    {
        set { uSprite.uSprite.color = value; }
        get { return uSprite.uSprite.color; }
    }

    void UpdateSprite()
    {
        // The flag is cleared before the work, so each change is applied once and a later change
        // sets it again.
        if (!isUpdate) return;
        isUpdate = false;
        // A null name hides the overlay's sprite object instead of assigning a name.
        if (spriteName == null)
        {
            MNGUITools.HiddenObject(uSprite.uSprite.gameObject);
            return;
        }

        if (uSprite != null)
        {
            uSprite.uSprite.spriteName = spriteName;
            uSprite.uSprite.MakePixelPerfect();
        }
    }

    public string SpriteName
    {
        get { return spriteName; }
        set
        {
            // The name is only stored here; the overlay picks it up in the next LateUpdate.
            spriteName = value;
            isUpdate = true;            
        }
    }
    #endregion
}

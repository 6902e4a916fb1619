/*
 * Drives one point on the meridian screen and its two sprite animations, a line and a point.
 * UpdateInfo compares the selected ID with this point's ID: points below it get idle animations at
 * once, the matching point plays a timed chain, and points above it are reset to a plain 30 by 30
 * icon. The chain runs through Invoke: Huan starts the line animation, 0.625 seconds later xuli
 * spawns a particle effect, and 0.625 seconds after that huanPoint starts the looping point glow
 * and hides the wait bar.
 */
using UnityEngine;

public class MJingMaiPointItem : MonoBehaviour {
    public UIPanel GoParentsPanel;
    public UISprite spriteIcon;
    public UILabel lableName;

    public UISprite AnimationLine;//连线动画
    public UISprite AnimationPoint;

    ProtoItem.JinMaiInfo jmInfo;

    void Start()
    {
        MNGUITools.ActiveObject(spriteIcon.gameObject);
    }

    /// <summary>
    /// Write-only; must be set before UpdateInfo or resetInfo, which read jmInfo.ID.
    /// </summary>
    public ProtoItem.JinMaiInfo Info
    {
        set {
            jmInfo = value;
            lableName.text = jmInfo.Name;
        }
    }

    void Huan()
    {

        //创建升一级脉象动画
        if (AnimationLine.gameObject.GetComponent<UISpriteAnimation>() == null)
        {
            AnimationLine.gameObject.AddComponent<UISpriteAnimation>();
        }
        AnimationLine.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 12;
        AnimationLine.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "Line";
        AnimationLine.gameObject.GetComponent<UISpriteAnimation>().loop = false;

        // Invoke finds methods by string name, so renaming xuli, Huan or huanPoint silently breaks
        // the chain.
        Invoke("xuli",0.625f);
    }

    void xuli()
    {
        // The effect sits at the icon's x and y with z fixed at -1.5, under the named panel.
        Util.CreateObj(PublicDataManager.Instance.pathParticles + "xiakeqianghua(xuli)", new Vector3(spriteIcon.transform.position.x, spriteIcon.transform.position.y, -1.5f), "PanelJingMai");

        Invoke("huanPoint",0.625f);
    }
        

    //点点发光
    void huanPoint()
    {
        if (AnimationPoint.gameObject.GetComponent<UISpriteAnimation>() == null)
        {
            AnimationPoint.gameObject.AddComponent<UISpriteAnimation>();
        }
        AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 8;
        AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "Point";
        AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().loop = true;

        UIFactory.Instance.HiddenWaitBar();
    }

    /// <summary>
    /// 刷新此脉穴信息
    /// </summary>
    /// <param name="idCurrent">当前选中所需脉穴id</param>
	/// <returns>true :同一个id再次升级</returns>
    public bool UpdateInfo(int idCurrent)
    {
		// Returns true only when idCurrent equals this ID and the stored flag is not "1"; every
		// other path returns false.
		if(idCurrent >= jmInfo.ID)
		{
		if (idCurrent == jmInfo.ID)
		{
            // A stored "BaoZa" value of "1" is consumed: it is reset to "0" and the glow starts at
            // once, skipping the delayed chain.
            if (PlayerPrefs.GetString("BaoZa") == "1")
            {
                PlayerPrefs.SetString("BaoZa", "0");
                huanPoint();
                return false;

            }
				
				//点点发光
				if (AnimationPoint.gameObject.GetComponent<UISpriteAnimation>() == null)
				{
					AnimationPoint.gameObject.AddComponent<UISpriteAnimation>();
				}
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 8;
				// Both animations get prefix "-" here; Huan and huanPoint later set them back to
				// "Line" and "Point".
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "-";
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().loop = true;
				
				//消失
				if (AnimationLine.gameObject.GetComponent<UISpriteAnimation>() == null)
				{
					AnimationLine.gameObject.AddComponent<UISpriteAnimation>();
				}
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 12;
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "-";
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().loop = false;
				
				//创建升一级脉象动画
				Invoke("Huan",0.625f);
				
			}
			else
			{
				//点点发光
				if (AnimationPoint.gameObject.GetComponent<UISpriteAnimation>() == null)
				{
					AnimationPoint.gameObject.AddComponent<UISpriteAnimation>();
				}
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 8;
				// A lower-ID point gets the same settings the chain ends with, but with no delay.
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "Point";
				AnimationPoint.gameObject.GetComponent<UISpriteAnimation>().loop = true;
				
				if (AnimationLine.gameObject.GetComponent<UISpriteAnimation>() == null)
				{
					AnimationLine.gameObject.AddComponent<UISpriteAnimation>();
				}
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = 12;
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().namePrefix = "Line";
				AnimationLine.gameObject.GetComponent<UISpriteAnimation>().loop = false;
				return false;
			}
			return true;
		}
		else
		{
			// A higher-ID point loses its animation components so that animation frames do not
			// replace the fixed sprite names set next.
			if (AnimationPoint.gameObject.GetComponent<UISpriteAnimation>() != null)
			{
				Destroy(AnimationPoint.gameObject.GetComponent<UISpriteAnimation>());
			}
			AnimationPoint.spriteName = "spr-jm-01";
			if (AnimationLine.gameObject.GetComponent<UISpriteAnimation>() != null)
			{
				Destroy(AnimationLine.gameObject.GetComponent<UISpriteAnimation>());
			}
			AnimationLine.spriteName = string.Empty;
			
			spriteIcon.spriteName = "spr-jm-01";
			spriteIcon.width = 30;
			spriteIcon.height = 30;
			return false;
		}
    }
	
	/// <summary>
    /// 重置脉穴信息
    /// </summary>
    /// <param name="idCurrent">当前选中所需脉穴id</param>
    public void resetInfo(int idCurrent)
    {
		// Same reset as the higher-ID branch of UpdateInfo, but applied to every point except
		// idCurrent, lower ones included.
		if (idCurrent != jmInfo.ID)
		{
			if (AnimationPoint.gameObject.GetComponent<UISpriteAnimation>() != null)
			{
				Destroy(AnimationPoint.gameObject.GetComponent<UISpriteAnimation>());
			}
			AnimationPoint.spriteName = "spr-jm-01";
			if (AnimationLine.gameObject.GetComponent<UISpriteAnimation>() != null)
			{
				Destroy(AnimationLine.gameObject.GetComponent<UISpriteAnimation>());
			}
			AnimationLine.spriteName = string.Empty;
			
			spriteIcon.spriteName = "spr-jm-01";
			spriteIcon.width = 30;
			spriteIcon.height = 30;
		}
	}
}

/*
 * Shows the battle map texture and recolors it. Awake records the single instance and the
 * texture's starting color. SetMap loads "map-" plus the id and records the color again. FadeIn
 * and FadeOut add a 0.5 s color tween on this object between that recorded color and dark grey.
 */
using System;
using UnityEngine;

public class MUIBattleMapPanel : MUIPanel
{
	public UITexture mapTexture;

	private static MUIBattleMapPanel muiBattleMapPanel;

    Color fadeOutColor = new Color(0.2f, 0.2f, 0.2f);
    Color tempSaveColor = new Color();

	private void Awake()
	{
		MUIBattleMapPanel.muiBattleMapPanel = this;
        tempSaveColor = mapTexture.color;
	}

	public static MUIBattleMapPanel Intance
	{
		get
		{
			return MUIBattleMapPanel.muiBattleMapPanel;
		}
	}

	public void OnEnable()
	{
		this.UpdateInfo();
	}

	public void UpdateInfo()
	{
	}

	public override void HandleClick(GameObject go)
	{
	}

	public void SetMap(int aID)
	{
		string aUrl = PublicDataManager.Instance.pathBattleMap + "map-" + aID;
        mapTexture.mainTexture = ResourcesLoader.Instance.LoadTexture(aUrl, PublicDataManager.Instance.extension_jpg, string.Empty);
        tempSaveColor = mapTexture.color;
	}

    public void FadeIn()
    {
        // Any running color tween is removed first, so only the new one drives the color.
        UnityEngine.Object.DestroyObject(gameObject.GetComponent<TweenColor>());
        TweenColor tweenColor = gameObject.AddComponent<TweenColor>();
        tweenColor.from = fadeOutColor;
        tweenColor.to = tempSaveColor;
        tweenColor.method = UITweener.Method.Linear;
        tweenColor.duration = 0.5f;
        
    }

    public void FadeOut()
    {
        UnityEngine.Object.DestroyObject(gameObject.GetComponent<TweenColor>());
        TweenColor tweenColor = gameObject.AddComponent<TweenColor>();
        // Fades over 0.5 s from the recorded color to dark grey.
        tweenColor.from = tempSaveColor;
        tweenColor.to = fadeOutColor;
        tweenColor.method = UITweener.Method.Linear;
        tweenColor.duration = 0.5f;
    }
}

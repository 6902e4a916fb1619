/*
 * Sets the backdrop for role dialogs. On enable it hides goHidden, hides the main background while
 * the CG background is active, and loads a map background when ShowBG has set a map id. The static
 * npcID, npcIDLast and npcMapID carry values from ShowBG into the next OnEnable. OnDisable resets
 * them to -1 and unloads the background texture.
 */
using UnityEngine;

public class UIRoleDialog : MonoBehaviour {
    public UILabel uLabelText;
    public UITexture icon;//玩家图片
    public UITexture textureBG;
    public UITexture dialogBG;
    public UISprite spriteBG;
    public GameObject goBG;
    public GameObject goBGMain;//show 所有UI 用于做cg时隐藏此对话框
    public GameObject goCGBG;//收到cg时，隐藏所有其他组件
    public GameObject[] goHidden;
    public MMonsterShow avatarShow;

    //动态资源管理区 开始
    //c#定义静态数组的方式
    static short[][] NpcID = new short[9][]{
        new short[] { 1001,2,2},
        new short[] { 1002,4,4},
        new short[] { 1003,5,5},
        new short[] { 1004,8,8},
        new short[] { 1005,10,10},
        new short[] { 1006,12,12},
        new short[] { 1007,14,14},
        new short[] { 1008,16,16},
        new short[] { 1009,18,18},
    };

    public static int npcID = -1;   //npc模型
    public static int npcIDLast = -1;   //npc模型
    public static int npcMapID = -1;   //npc 小地图
    //动态资源管理区 结束
	void OnEnable () {
		MNGUITools.ActiveObject(goHidden,false);
        
        if (goCGBG.activeSelf == true)
            MNGUITools.HiddenObject(goBGMain);
        else
            MNGUITools.ShowObject(goBGMain);
        
        // A map id of 0 or more means ShowBG ran after the last disable; ShowBG(x, 3) loads
        // Atlases/Fantasy/UIRes/MapBG/map_3.
        if (textureBG != null && npcMapID >= 0)
        {
            MNGUITools.ShowObject(goBG);
                // The old texture is unloaded before the new one is assigned.
                Resources.UnloadAsset(textureBG.mainTexture);
                textureBG.mainTexture = null;
                System.Object tx = Resources.Load("Atlases/Fantasy/UIRes/MapBG/" + "map_" + npcMapID);
                textureBG.mainTexture = tx as Texture;
                MNGUITools.SetSpriteSize(textureBG, 480, 800);
        }
        else
        {
            MNGUITools.HiddenObject(goBG);
        }

        // A fade-out panel that is still active is cleared and then faded back in.
        if(FactoryNGUI.GetInstance().fadeOutPanel.gameObject.activeSelf)
        {
            FactoryNGUI.ClearFade();
            FactoryNGUI.FadeIn();
        }
	}
	
	void OnDisable()
	{
        // After the reset, a later enable shows no map background unless ShowBG is called again.
        npcID = -1;
        npcIDLast = -1;
        npcMapID = -1;
        if (textureBG != null)
        {
            Resources.UnloadAsset(textureBG.mainTexture);
        }
	}

	//系统静态调用方法
    public static void ShowBG(int npcFbxID, int mapID)
    {
        // Only stores the ids; they take effect at the next OnEnable.
        npcID = npcFbxID;
        npcMapID = mapID;
    }

	public void InitRole(GameObject go)
	{
		if(go == null)
		    return;
	}
	public void InitRole(MDialogInfo mdi)
	{
		UpdateInfo();
	}
	
	public void UpdateInfo()
	{
	}
    
    public static void DestroyRes()
    {
    }
}

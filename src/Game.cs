using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The scene and battle director: owns the game manager (and through it the Lua scripts), builds
/// role models for the panels, creates and destroys the main-city map and runs the battles.
/// Game.Instance is set in Awake; UIStartApp creates it.
///
/// The battle scene itself (3-D fight, battle panel) is not part of these scripts: a battle hides
/// the open game panels and ends on the frame after it starts, with the outcome the code that
/// started it set (MDBFactory.StageBettleInfo.IsWin).
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// Lua module of the game-level functions (CallLuaCommonDeal).
    /// </summary>
    public const string ModuleName = "mgame_lua";
    /// <summary>
    /// Main-city maps are prefabs under Prefabs/Map/.
    /// </summary>
    public const string ResMap = "Map/";

    private static Game mInstance;

    public static Game Instance
    {
        get { return mInstance; }
    }

    public GameManager gameMgr;

    /// <summary>
    /// The main-city map while it is up (carries MUIMapScreen).
    /// </summary>
    public GameObject mainScreenMapNew;

    /// <summary>
    /// Layer of role models shown in a second role view (rendered by that view's camera).
    /// </summary>
    public int LayerTeam2 = 22;

    /// <summary>
    /// Set when the battle result must not be sent for checking; cleared at each new session.
    /// </summary>
    public bool disableSendBattleCheck = false;

    /// <summary>
    /// Called when a demo (trial) battle closes.
    /// </summary>
    public GameEvent.OnDemoBattleClose demoCloseCallback;

    private Coroutine battleRoutine;
    private bool isInBattle = false;

    void Awake()
    {
        mInstance = this;
        gameMgr = new GameManager();
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
        if (gameMgr != null)
        {
            gameMgr.Dispose();
            gameMgr = null;
        }
    }

    public bool IsInBattle
    {
        get { return isInBattle; }
    }

    #region Lua

    /// <summary>
    /// Hands an event of a shared script (float popups...) to the game-level Lua module:
    /// mgame_lua.&lt;sDeal&gt;(go). Nothing happens when no script defines it.
    /// </summary>
    public void CallLuaCommonDeal(string sDeal, GameObject go)
    {
        CallLua(sDeal, new object[] { go });
    }

    /// <summary>
    /// As above with the event's data: mgame_lua.&lt;sDeal&gt;(go, data).
    /// </summary>
    public void CallLuaCommonDeal(string sDeal, GameObject go, object data)
    {
        CallLua(sDeal, new object[] { go, data });
    }

    private void CallLua(string sDeal, object[] args)
    {
        if (string.IsNullOrEmpty(sDeal) || gameMgr == null || gameMgr.luaMgr == null)
        {
            return;
        }
        gameMgr.luaMgr.CallLuaFunction(ModuleName + "." + sDeal, args);
    }

    #endregion

    #region 角色

    /// <summary>
    /// Builds the model of role id for panel sPanel (outline width from the settings) and, once
    /// it is built, sends callbackMsg to receiver with the role object (the one carrying the
    /// Avatar).
    /// </summary>
    public void CreateRole(long id, GameObject receiver, string callbackMsg, string sPanel)
    {
        CreateRole(id, receiver, callbackMsg, PublicDataManager.Instance.roleViewBorderSize, sPanel);
    }

    /// <summary>
    /// As above with the outline width of the model (0: none).
    /// </summary>
    public void CreateRole(long id, GameObject receiver, string callbackMsg, float borderSize, string sPanel)
    {
        GameObject goRole = BuildRole(id, borderSize, sPanel, receiver != null ? receiver.layer : 0);
        Avatar avatar = goRole.GetComponent<Avatar>();
        avatar.roleCreateOk = delegate(GameObject roleObj)
        {
            if (receiver != null && !string.IsNullOrEmpty(callbackMsg))
            {
                receiver.SendMessage(callbackMsg, goRole, SendMessageOptions.DontRequireReceiver);
            }
        };
    }

    /// <summary>
    /// The model of boss id for panel sPanel, at once; the Avatar builds its body on its first
    /// frame.
    /// </summary>
    public GameObject CreateBoss(int id, string sPanel)
    {
        return BuildRole(id, PublicDataManager.Instance.roleViewBorderSize, sPanel, 0);
    }

    /// <summary>
    /// A role object "Role-&lt;id&gt;" carrying an Avatar of the role's sex (from the hero table;
    /// male when the table does not know the id) and a RoleController with its (blank) shadow.
    /// </summary>
    private GameObject BuildRole(long id, float borderSize, string sPanel, int layer)
    {
        GameObject goRole = new GameObject("Role-" + id);
        goRole.layer = layer;
        Avatar avatar = goRole.AddComponent<Avatar>();
        avatar.panelName = sPanel ?? string.Empty;
        avatar.borderLineSize = borderSize;
        avatar.roleSex = GetRoleSex(id);
        goRole.AddComponent<RoleController>().shadowObj = NGUITools.AddChild(goRole);
        return goRole;
    }

    private static string GetRoleSex(long id)
    {
        if (MDBFactory.Instance == null || id < int.MinValue || id > int.MaxValue)
        {
            return "m";
        }
        ProtoItem.XiaKeBaseInfo info = MDBFactory.Instance.GetXiakeBaseInfo((int)id);
        // Sex: 1 male, 2 female.
        return info != null && info.Sex == 2 ? "f" : "m";
    }

    #endregion

    #region 主城地图

    /// <summary>
    /// Puts up the main-city map sMapName (prefab Prefabs/Map/&lt;sMapName&gt;, under the UI root)
    /// in place of the one up before, then calls mapOk with it (null when the prefab cannot be
    /// loaded, so the caller goes on without a map). Run with StartCoroutine.
    /// </summary>
    public IEnumerator CreateMainScreenMap(string sMapName, Action<GameObject> mapOk, string sPanel)
    {
        DestoryMainScreenMap();
        yield return null;
        GameObject goRoot = UIFactory.Instance != null ? UIFactory.Instance.UIRoot : null;
        GameObject goMap = MResFactory.InitProfebObject(ResMap + sMapName, goRoot, sPanel);
        if (goMap != null)
        {
            goMap.name = sMapName;
        }
        else
        {
            Debug.LogError("CreateMainScreenMap: no map " + sMapName);
        }
        mainScreenMapNew = goMap;
        if (mapOk != null)
        {
            mapOk(goMap);
        }
    }

    public void DestoryMainScreenMap()
    {
        if (mainScreenMapNew != null)
        {
            Destroy(mainScreenMapNew);
        }
        mainScreenMapNew = null;
    }

    #endregion

    #region 战斗

    /// <summary>
    /// Plays the battle MDBFactory.StageBettleInfo describes (set by whoever starts it).
    /// </summary>
    public void StartBattle()
    {
        RunBattle();
    }

    /// <summary>
    /// The debug sample battle (PublicDataManager.battleSampleIdx); runs when the loading screen
    /// has hidden.
    /// </summary>
    public void StartBattleSample()
    {
        RunBattle();
    }

    /// <summary>
    /// Ends a running battle at once, without its outcome (logout, lost session).
    /// </summary>
    public void CloseBossBattle()
    {
        if (battleRoutine != null)
        {
            StopCoroutine(battleRoutine);
            battleRoutine = null;
        }
        isInBattle = false;
    }

    private void RunBattle()
    {
        CloseBossBattle();
        isInBattle = true;
        if (UIFactory.Instance != null)
        {
            UIFactory.Instance.ShowGamePanels(false);
        }
        battleRoutine = StartCoroutine(PlayBattle());
    }

    IEnumerator PlayBattle()
    {
        // There is no battle scene to play: the battle is over on the next frame.
        yield return null;
        battleRoutine = null;
        isInBattle = false;
        BattleOver();
    }

    /// <summary>
    /// Where a battle returns to: a demo battle calls its close callback; the story battle of a
    /// new character (MUserService.IsBettleShow) goes on into the game (main map and main UI);
    /// any other battle goes back to the open game panels, shown again (BackToFromPVEBettle, then
    /// OnUpdateInfo or BettleLost), else to the main UI.
    /// </summary>
    private void BattleOver()
    {
        MUserService service = MUserService.Instance;
        if (UIFactory.Instance != null)
        {
            UIFactory.Instance.HiddenLoading();
            UIFactory.Instance.HiddenWaitBar();
            UIFactory.Instance.ShowGamePanels(true);
        }
        if (service != null && service.isDemoBattle)
        {
            service.isDemoBattle = false;
            service.IsBettleShow = false;
            GameEvent.OnDemoBattleClose close = demoCloseCallback;
            demoCloseCallback = null;
            if (close != null)
            {
                close();
            }
            return;
        }
        if (service != null && service.IsBettleShow)
        {
            service.ShowGameUI();
            return;
        }
        MStageBettleInfo info = MDBFactory.Instance != null ? MDBFactory.Instance.StageBettleInfo : null;
        if (UIFactory.Instance != null && !UIFactory.Instance.BackToFromPVEBettle(info != null && info.IsWin))
        {
            UIFactory.Instance.ShowGameFrame();
        }
    }

    #endregion
}

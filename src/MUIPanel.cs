using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of every UI panel. Awake and Start wire the clicks of the panel's plain buttons to OnClick (the
/// first click does, where the panel's own Awake and Start hide these), which hands them to
/// HandleClick; a button named "ButtonClose" runs HandleCloseButton instead.
/// </summary>
public class MUIPanel : MNetBehaviour
{
    /// <summary>
    /// Name of the prefab the panel was opened from (UIFactory's key for it).
    /// </summary>
    public string ProfabName;

    /// <summary>
    /// The panel keeps its own layer instead of taking its parent's (read by MResFactory).
    /// </summary>
    public bool IsCustomLayer;

    /// <summary>
    /// The panel is hosted inside another panel's frame; closing it closes the host.
    /// </summary>
    public bool IsFramePanel;

    private bool isDestoryed;

    private bool isBound;

    static MUIPanel()
    {
        // A panel whose own lifecycle methods hide Awake and Start is bound at its first click,
        // which then reaches it too.
        UICamera.onClick += go =>
        {
            MUIPanel panel = NGUITools.FindInParents<MUIPanel>(go);
            if (panel != null && !panel.isBound)
            {
                panel.BindClickEvents();
                if (panel.TakesClick(go))
                {
                    panel.OnClick(go);
                }
            }
        };
    }

    public virtual void Awake()
    {
        if (string.IsNullOrEmpty(ProfabName))
        {
            ProfabName = gameObject.name.Replace("(Clone)", string.Empty);
        }
        // Also here, for the panels whose own Start hides this one.
        BindClickEvents();
    }

    public virtual void Start()
    {
        BindClickEvents();
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void LateUpdate()
    {
    }

    /// <summary>
    /// Receives the clicks of the panel's buttons.
    /// </summary>
    public virtual void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonClose"))
        {
            HandleCloseButton();
        }
    }

    /// <summary>
    /// Entry point of a click on one of the panel's objects (wired listeners and MUIButtons).
    /// </summary>
    public virtual void OnClick(GameObject go)
    {
        // ButtonClose runs the panel's own close (HandleCloseButton overrides included) and is
        // not a plain click for HandleClick.
        if (UIFactory.IsClick(go, "ButtonClose"))
        {
            HandleCloseButton();
            return;
        }
        HandleClick(go);
    }

    public virtual void HandleCloseButton()
    {
        if (IsFramePanel && transform.parent != null)
        {
            MUIPanel host = NGUITools.FindInParents<MUIPanel>(transform.parent.gameObject);
            if (host != null)
            {
                host.HandleCloseButton();
                return;
            }
        }
        DestoryPanel();
    }

    /// <summary>
    /// Removes the panel from UIFactory and destroys it. A second call does nothing.
    /// </summary>
    public virtual void DestoryPanel()
    {
        if (isDestoryed)
        {
            return;
        }
        isDestoryed = true;
        // Only the panel UIFactory keeps under this name is removed there (a panel hosted in a
        // frame is not registered).
        if (UIFactory.Instance != null && !string.IsNullOrEmpty(ProfabName) && UIFactory.Instance.GetPanel(ProfabName) == this)
        {
            UIFactory.Instance.DestoryPanel(ProfabName);
        }
        Destroy(gameObject);
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnNetReConnect()
    {
    }

    public virtual void OnNetError()
    {
    }

    public virtual void OnUpdateInfo()
    {
    }

    public virtual void UpdateItemInfo()
    {
    }

    public virtual void UpdatePlayerInfo()
    {
    }

    public virtual void OnBagMaxNumsUpdate()
    {
    }

    public virtual void BettleLost()
    {
    }

    public virtual void BackToFromPVEBettle()
    {
    }

    public virtual void BackToReplay()
    {
    }

    /// <summary>
    /// Moves the tutorial one step on; false when the panel has no step to continue.
    /// </summary>
    public virtual bool LearnContinue()
    {
        return false;
    }

    /// <summary>
    /// Calls fn of the panel's Lua module (the class's static ModuleName, else ProfabName). Null
    /// means no script handles it.
    /// </summary>
    public object CallLuaMethod(string fn, params object[] args)
    {
        if (Game.Instance == null)
        {
            return null;
        }
        return Game.Instance.gameMgr.luaMgr.CallLuaFunction(LuaModuleName + "." + fn, args);
    }

    private string LuaModuleName
    {
        get
        {
            for (Type t = GetType(); t != null && t != typeof(MUIPanel); t = t.BaseType)
            {
                FieldInfo moduleField = t.GetField("ModuleName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (moduleField != null && moduleField.GetValue(null) is string module)
                {
                    return module;
                }
            }
            return ProfabName;
        }
    }

    /// <summary>
    /// Every descendant with a UIButton or a Collider that belongs to this panel (not to a nested
    /// one) and has no script of the game that takes the click itself gets its clicks sent to
    /// OnClick.
    /// </summary>
    private void BindClickEvents()
    {
        isBound = true;
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (TakesClick(t.gameObject))
            {
                UIEventListener listener = UIEventListener.Get(t.gameObject);
                listener.onClick -= OnClick;
                listener.onClick += OnClick;
            }
        }
    }

    private bool TakesClick(GameObject child)
    {
        return child != gameObject && (child.GetComponent<UIButton>() != null || child.GetComponent<Collider>() != null)
            && NGUITools.FindInParents<MUIPanel>(child) == this && !HandlesOwnClick(child);
    }

    private static bool HandlesOwnClick(GameObject go)
    {
        Assembly game = typeof(MUIPanel).Assembly;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            if (mb == null)
            {
                continue;
            }
            for (Type t = mb.GetType(); t != null && t.Assembly == game; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return true;
                }
            }
        }
        return false;
    }
}

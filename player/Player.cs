// The example that plays Unity's part: it builds the first scene, steps frames, takes typed commands and
// prints the screen as text. Everything else is created by the game's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public class Player
{
    const float FrameTime = 1f / 30f;
    readonly TextWriter output;

    public Player(TextWriter output)
    {
        this.output = output;
    }

    public static int Main(string[] args)
    {
        if (args.Length >= 2 && args[0] == "--data")
        {
            Application.persistentDataPath = args[1];
        }
        Player player = new Player(Console.Out);
        player.BuildScene();
        player.Run(Console.In);
        return 0;
    }

    /// <summary>
    /// The first scene: the UI root with its cameras, the boot object and the update screen.
    /// </summary>
    public void BuildScene()
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        MUIRoot uiRoot = root.AddComponent<MUIRoot>();
        uiRoot.CameraUINormal = NGUITools.AddChild(root).AddComponent<Camera>();
        uiRoot.CameraUIAlert = NGUITools.AddChild(root).AddComponent<Camera>();
        new GameObject("UIStartApp").AddComponent<UIStartApp>();
        GameObject update = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI/Panel/PanelUpdate"));
        update.name = "PanelUpdate";
        update.transform.parent = root.transform;
        update.GetComponent<MSysUpdate>().IsUpdateRes = true;
    }

    /// <summary>
    /// Reads commands, one a line, until quit or the end of the input.
    /// </summary>
    public void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (!Do(line.Trim()))
            {
                break;
            }
        }
        EngineHost.Quit();
    }

    /// <summary>
    /// frames N | click OBJECT | type OBJECT TEXT | drag OBJECT ONTO | screen | quit. False on quit.
    /// </summary>
    public bool Do(string line)
    {
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return true;
        }
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "quit":
                return false;
            case "frames":
                Frames(parts.Length > 1 ? int.Parse(parts[1]) : 1);
                break;
            case "screen":
                output.Write(Screen());
                break;
            case "drag":
                string[] ends = parts.Length > 2 ? new[] { parts[1], parts[2] } : new string[0];
                GameObject dragged = ends.Length > 0 ? FindObject(ends[0]) : null, onto = ends.Length > 0 ? FindObject(ends[1]) : null;
                if (dragged == null || onto == null)
                {
                    output.WriteLine("no active object " + (dragged == null && ends.Length > 0 ? ends[0] : ends.Length > 0 ? ends[1] : ""));
                }
                else
                {
                    output.WriteLine(UICamera.Drag(dragged, Vector2.zero, onto) ? "dragged " + Path(dragged) + " onto " + Path(onto) : "not draggable " + Path(dragged));
                }
                break;
            case "click":
            case "type":
                GameObject go = parts.Length > 1 ? FindObject(parts[1]) : null;
                if (go == null)
                {
                    output.WriteLine("no active object " + (parts.Length > 1 ? parts[1] : ""));
                }
                else if (parts[0] == "click")
                {
                    output.WriteLine(UICamera.Click(go) ? "clicked " + Path(go) : "not clickable " + Path(go));
                }
                else
                {
                    Type(go, parts.Length > 2 ? parts[2] : "");
                }
                break;
            default:
                output.WriteLine("commands: frames N, click OBJECT, type OBJECT TEXT, drag OBJECT ONTO, screen, quit");
                break;
        }
        return true;
    }

    /// <summary>
    /// Runs n frames, giving the network a moment of real time between them.
    /// </summary>
    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.Step(FrameTime);
            Thread.Sleep(2);
        }
    }

    void Type(GameObject go, string text)
    {
        UIInput input = go.GetComponent<UIInput>() ?? go.GetComponentInChildren<UIInput>();
        if (input == null)
        {
            output.WriteLine("not an input " + Path(go));
            return;
        }
        input.value = text;
        output.WriteLine("typed into " + Path(go));
    }

    /// <summary>
    /// An active object by its path from a root ("UI Root/PanelLogin/BTLogin"), by the end of its path
    /// ("PanelLogin/BTLogin"), or by its name; the newest object wins.
    /// </summary>
    public static GameObject FindObject(string spec)
    {
        return ActiveObjects().LastOrDefault(go => go.name == spec || Path(go) == spec || Path(go).EndsWith("/" + spec));
    }

    static IEnumerable<GameObject> ActiveObjects()
    {
        foreach (GameObject root in EngineHost.Roots)
        {
            foreach (GameObject go in Tree(root))
            {
                yield return go;
            }
        }
    }

    static IEnumerable<GameObject> Tree(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            yield break;
        }
        yield return go;
        foreach (Transform child in go.transform)
        {
            foreach (GameObject sub in Tree(child.gameObject))
            {
                yield return sub;
            }
        }
    }

    static string Path(GameObject go)
    {
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>
    /// The active panels, each with the text of its labels, inputs, toggles and popups, and its buttons.
    /// </summary>
    public static string Screen()
    {
        StringWriter w = new StringWriter();
        foreach (GameObject go in ActiveObjects())
        {
            MUIPanel panel = go.GetComponent<MUIPanel>();
            if (panel != null)
            {
                w.WriteLine("== " + go.name + " (" + panel.GetType().Name + ")");
                continue;
            }
            string shown = Show(go);
            if (shown != null)
            {
                w.WriteLine("  " + go.name + shown);
            }
        }
        return w.ToString();
    }

    static string Show(GameObject go)
    {
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            return " [input] \"" + input.value + "\"";
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            return toggle.value ? " [x]" : " [ ]";
        }
        UIPopupList popup = go.GetComponent<UIPopupList>();
        if (popup != null)
        {
            return " [popup] \"" + popup.value + "\"";
        }
        UILabel label = go.GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(label.text) && NGUITools.FindInParents<UIInput>(go) == null)
        {
            return ": " + label.text.Replace("\n", "\\n");
        }
        if (go.GetComponent<UIButton>() != null || go.GetComponent<MUIButton>() != null || go.GetComponent<MListItem>() != null)
        {
            return " (button)";
        }
        return null;
    }
}

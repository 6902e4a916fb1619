// Stand-in for iTween (Bob Berkebile's tween component): MoveTo and LookTo run on the frame clock and send their callbacks by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>"move" or "look".</summary>
    public string type;
    public float time;
    public float delay;
    public string easeType;
    public bool isRunning;

    private Hashtable args;
    private bool isLocal;
    private float elapsed;
    private bool finished;
    private Vector3 fromPosition, toPosition;
    private Quaternion fromRotation, toRotation;

    /// <summary>Pairs of key and value; the keys are matched without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash needs an even number of arguments.");
            return null;
        }
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves to "position" (a Vector3 or a Transform), in local space when "islocal" is true,
    /// over "time" seconds (or at "speed" units a second) after "delay".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    /// <summary>Turns to face "looktarget" (a Vector3 or a Transform) over "time" seconds after "delay".</summary>
    public static void LookTo(GameObject target, Hashtable args)
    {
        Launch(target, "look", args);
    }

    private static void Launch(GameObject target, string type, Hashtable args)
    {
        if (target == null || args == null) return;
        var clean = new Hashtable();
        foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
        // A new tween of a kind replaces one of that kind still running on the object, as iTween does.
        foreach (iTween other in target.GetComponents<iTween>())
            if (other.type == type && !other.finished) { other.finished = true; Destroy(other); }
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(type, clean);
    }

    /// <summary>
    /// Only the keys read in Setup, Begin and Callback take effect. This stub ignores "x", "y",
    /// "z", "ignoretimescale", "looptype" and "onupdate", all of which iTween honours.
    /// </summary>
    private void Setup(string kind, Hashtable table)
    {
        type = kind;
        args = table;
        isLocal = args["islocal"] is bool b && b;
        time = args.ContainsKey("time") ? ToFloat(args["time"]) : 1f;
        delay = args.ContainsKey("delay") ? ToFloat(args["delay"]) : 0f;
        easeType = args["easetype"] as string ?? "easeOutExpo";
    }

    private static float ToFloat(object o)
    {
        return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture);
    }

    private static Vector3 ToPoint(object o, Vector3 fallback)
    {
        if (o is Vector3 v) return v;
        if (o is Transform t && t != null) return t.position;
        if (o is GameObject g && g != null) return g.transform.position;
        return fallback;
    }

    private void Begin()
    {
        isRunning = true;
        Transform tr = transform;
        if (type == "move")
        {
            fromPosition = isLocal ? tr.localPosition : tr.position;
            object p = args["position"];
            // A target Transform is a world position; with "islocal" it is taken as given.
            toPosition = ToPoint(p, fromPosition);
            if (!args.ContainsKey("time") && args.ContainsKey("speed"))
            {
                float speed = ToFloat(args["speed"]);
                time = speed > 0f ? Vector3.Distance(fromPosition, toPosition) / speed : 0f;
            }
        }
        else
        {
            fromRotation = tr.rotation;
            Vector3 look = ToPoint(args["looktarget"], tr.position);
            Vector3 dir = look - tr.position;
            toRotation = dir.sqrMagnitude > 1e-12f ? Quaternion.LookRotation(dir, Vector3.up) : fromRotation;
            if (!args.ContainsKey("time") && args.ContainsKey("speed"))
            {
                float speed = ToFloat(args["speed"]);
                time = speed > 0f ? Quaternion.Angle(fromRotation, toRotation) / speed : 0f;
            }
        }
        Callback("onstart");
    }

    public void Update()
    {
        if (finished) return;
        float dt = Time.deltaTime;
        if (!isRunning)
        {
            if (delay > 0f) { delay -= dt; if (delay > 0f) return; }
            Begin();
        }
        elapsed += dt;
        float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(t >= 1f ? 1f : Ease(easeType, t));
        if (t >= 1f)
        {
            finished = true;
            isRunning = false;
            Callback("oncomplete");
            Destroy(this);
        }
    }

    private void Apply(float e)
    {
        Transform tr = transform;
        if (type == "move")
        {
            Vector3 p = fromPosition + (toPosition - fromPosition) * e;
            if (isLocal) tr.localPosition = p; else tr.position = p;
        }
        else
        {
            tr.rotation = Quaternion.Slerp(fromRotation, toRotation, e);
        }
    }

    private void Callback(string key)
    {
        string method = args[key] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject receiver = args[key + "target"] as GameObject;
        if (receiver == null) receiver = gameObject;
        receiver.SendMessage(method, args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    private static float Ease(string name, float t)
    {
        switch ((name ?? "").ToLowerInvariant())
        {
            case "linear": return t;
            case "easeinquad": return t * t;
            case "easeoutquad": return t * (2f - t);
            case "easeinoutquad": return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case "easeincubic": return t * t * t;
            case "easeoutcubic": { float u = 1f - t; return 1f - u * u * u; }
            case "easeinoutcubic": return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
            case "easeinsine": return 1f - (float)Math.Cos(t * Math.PI / 2);
            case "easeoutsine": return (float)Math.Sin(t * Math.PI / 2);
            case "easeinoutsine": return 0.5f - 0.5f * (float)Math.Cos(t * Math.PI);
            case "easeinexpo": return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
            case "easeoutexpo": return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            // Names not listed here, such as easeInOutExpo, easeInBack, easeOutBounce or spring,
            // run linear in this stub. iTween gives each of them its own curve.
            default: return t;
        }
    }
}

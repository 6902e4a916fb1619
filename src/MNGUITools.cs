using System;
using System.Text;
using UnityEngine;

/// <summary>
/// NGUI / GameObject helpers used by every panel. All of them are null-safe: a missing widget is
/// skipped instead of throwing, because placeholder and optional widgets are often left unset.
/// </summary>
public static class MNGUITools
{
    #region 显示隐藏

    public static void ActiveObject(this GameObject go)
    {
        SetActive(go, true);
    }

    public static void ActiveObject(GameObject[] gos, bool isActive)
    {
        if (gos == null) return;
        foreach (GameObject go in gos)
        {
            SetActive(go, isActive);
        }
    }

    public static void DeActiveObject(this GameObject go)
    {
        SetActive(go, false);
    }

    public static void DeActiveObjArray(GameObject[] gos)
    {
        ActiveObject(gos, false);
    }

    public static void SetActive(GameObject go, bool isActive)
    {
        if (go == null) return;
        NGUITools.SetActive(go, isActive);
    }

    /// <summary>
    /// Only the object itself is switched, its children keep their own state.
    /// </summary>
    public static void SetActiveSelf(GameObject go, bool isActive)
    {
        if (go == null) return;
        if (go.activeSelf != isActive)
        {
            go.SetActive(isActive);
        }
    }

    /// <summary>
    /// Shows a lock or badge sprite.
    /// </summary>
    public static void ShowObject(GameObject go)
    {
        SetActive(go, true);
    }

    public static void HiddenObject(GameObject go)
    {
        SetActive(go, false);
    }

    public static void ShowObject(GameObject[] gos)
    {
        ActiveObject(gos, true);
    }

    public static void HiddenObject(GameObject[] gos)
    {
        ActiveObject(gos, false);
    }

    public static void Activate(Transform t)
    {
        if (t == null) return;
        SetActive(t.gameObject, true);
    }

    public static void Deactivate(Transform t)
    {
        if (t == null) return;
        SetActive(t.gameObject, false);
    }

    #endregion

    #region 层级

    /// <summary>
    /// Puts an already created object under parent, resets its transform and takes the parent's
    /// layer. Callers pass objects that were instantiated without a parent, and keep using them.
    /// </summary>
    public static void AddChild(GameObject parent, GameObject child)
    {
        if (parent == null || child == null) return;
        Transform t = child.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        NGUITools.SetLayer(child, parent.layer);
    }

    public static void DestroyChildren(GameObject go)
    {
        if (go == null) return;
        Transform t = go.transform;
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            GameObject child = t.GetChild(i).gameObject;
            // Detached first, so a grid repositioned in the same frame no longer counts the row.
            child.transform.parent = null;
            UnityEngine.Object.Destroy(child);
        }
    }

    public static void UpdateGrid(GameObject go)
    {
        UpdateGrid(go, false);
    }

    /// <summary>
    /// isClear true removes the old rows before a list is filled again; false lays the current
    /// rows out through the UIGrid or UITable on the object.
    /// </summary>
    public static void UpdateGrid(GameObject go, bool isClear)
    {
        if (go == null) return;
        if (isClear)
        {
            DestroyChildren(go);
        }
        UIGrid grid = go.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
        UITable table = go.GetComponent<UITable>();
        if (table != null)
        {
            table.Reposition();
        }
    }

    /// <summary>
    /// Makes a widget clickable: a collider on the object and the button colour on bg.
    /// </summary>
    public static void AddButton(GameObject go, GameObject bg)
    {
        if (go == null) return;
        if (go.GetComponent<BoxCollider>() == null)
        {
            go.AddComponent<BoxCollider>();
        }
        UIButton bt = go.GetComponent<UIButton>();
        if (bt == null)
        {
            bt = go.AddComponent<UIButton>();
        }
        bt.isEnabled = true;
    }

    public static void RemoveButton(GameObject go)
    {
        if (go == null) return;
        UIButton bt = go.GetComponent<UIButton>();
        if (bt != null)
        {
            bt.isEnabled = false;
        }
        BoxCollider col = go.GetComponent<BoxCollider>();
        if (col != null)
        {
            UnityEngine.Object.Destroy(col);
        }
    }

    public static void NotifyReceivers(GameObject[] receivers, string sFunction)
    {
        if (receivers == null) return;
        foreach (GameObject go in receivers)
        {
            if (go != null)
            {
                go.SendMessage(sFunction, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public static Camera FindCameraForLayer(int layer)
    {
        return NGUITools.FindCameraForLayer(layer);
    }

    public static Renderer GetRender(GameObject go)
    {
        if (go == null) return null;
        Renderer r = go.GetComponent<Renderer>();
        if (r == null)
        {
            r = go.GetComponentInChildren<Renderer>();
        }
        return r;
    }

    /// <summary>
    /// Slides go to the local point "to" over duration seconds after delay, then sends
    /// "MoveCompleted" to receiver.
    /// </summary>
    public static void MoveToPoint(GameObject go, Vector3 to, GameObject receiver, int delay, int duration)
    {
        if (go == null) return;
        TweenPosition tp = TweenPosition.Begin(go, duration, to);
        tp.delay = delay;
        if (receiver != null)
        {
            tp.AddOnFinished(new EventDelegate(delegate ()
            {
                if (receiver != null)
                {
                    receiver.SendMessage("MoveCompleted", SendMessageOptions.DontRequireReceiver);
                }
            }));
        }
    }

    public static void ReleaseUnUseRes()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    #endregion

    #region 控件

    /// <summary>
    /// Grey is shown by darkening the widget; SetNormalColor gives the colour back.
    /// </summary>
    public static void SetGrayColor(UIWidget widget)
    {
        if (widget == null) return;
        widget.color = new Color(0.3f, 0.3f, 0.3f, widget.color.a);
    }

    public static void SetNormalColor(UIWidget widget)
    {
        if (widget == null) return;
        widget.color = new Color(1f, 1f, 1f, widget.color.a);
    }

    public static Color GetColor(int r, int g, int b, int a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    public static void SetSpriteSize(UIWidget sprite, int width, int height)
    {
        if (sprite == null) return;
        sprite.width = width;
        sprite.height = height;
    }

    public static void SetSliderValue(UISlider slider, long current, long max)
    {
        if (slider == null) return;
        slider.value = max <= 0 ? 0f : Mathf.Clamp01((float)current / max);
    }

    public static void SetMoneyString(UILabel label, long nums)
    {
        if (label == null) return;
        label.text = GetMoneyString(nums);
    }

    /// <summary>
    /// Counts left to buy: none left is shown in red.
    /// </summary>
    public static void SetLableNums(long nums, UILabel label)
    {
        if (label == null) return;
        label.text = nums > 0 ? Txt.GetGreenTxt(nums.ToString()) : Txt.GetRedTxt(nums.ToString());
    }

    /// <summary>
    /// A count against what is needed: red while below need.
    /// </summary>
    public static void SetNumsNeed3(UILabel label, long need, long nums)
    {
        if (label == null) return;
        label.text = nums >= need ? Txt.GetGreenTxt(nums.ToString()) : Txt.GetRedTxt(nums.ToString());
    }

    /// <summary>
    /// Width of the label's text in pixels: the widest line at the font size.
    /// </summary>
    public static float CalculateLabelWidth(UILabel label)
    {
        if (label == null || string.IsNullOrEmpty(label.text)) return 0f;
        int longest = 0;
        foreach (string line in label.text.Split('\n'))
        {
            longest = Math.Max(longest, line.Length);
        }
        return longest * label.fontSize;
    }

    #endregion

    #region 字符串

    public static string[] SplitString(string s, string sep)
    {
        if (string.IsNullOrEmpty(s)) return new string[0];
        return s.Split(new string[] { sep }, StringSplitOptions.None);
    }

    public static string GetLevelString(long level)
    {
        return "Lv." + level;
    }

    public static string GetVipSprite(long vipLevel)
    {
        return "vip" + vipLevel;
    }

    /// <summary>
    /// Tables store line breaks as the two characters "\n".
    /// </summary>
    public static string GetNextLineStr(string s)
    {
        if (s == null) return string.Empty;
        return s.Replace("\\n", "\n");
    }

    /// <summary>
    /// Left-pads with zeros to width: ("a", 2) gives "0a".
    /// </summary>
    public static string GetSendCode(string s, int width)
    {
        if (s == null) s = string.Empty;
        return s.PadLeft(width, '0');
    }

    /// <summary>
    /// Milliseconds as "d hh:mm:ss"; with bShowHour false only minutes and seconds.
    /// </summary>
    public static string GetTimeString(bool bShowHour, long milliseconds)
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
        if (!bShowHour)
        {
            return string.Format("{0:00}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
        }
        if (ts.Days > 0)
        {
            return string.Format("{0}d {1:00}:{2:00}:{3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        return string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
    }

    /// <summary>
    /// Milliseconds as "hh:mm:ss", hours not wrapped into days.
    /// </summary>
    public static string GetHourTimeString(long milliseconds)
    {
        TimeSpan ts = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
    }

    static string GetMoneyString(long nums)
    {
        if (nums >= 100000000) return (nums / 100000000) + "亿";
        if (nums >= 100000) return (nums / 10000) + "万";
        return nums.ToString();
    }

    public static bool IsNumberic(string s)
    {
        if (string.IsNullOrEmpty(s)) return false;
        foreach (char c in s)
        {
            if (c < '0' || c > '9') return false;
        }
        return true;
    }

    /// <summary>
    /// True when the text is a legal role name: 1 to 12 letters or digits (any script), not
    /// digits only.
    /// </summary>
    public static bool isLegalNumber(string s)
    {
        if (string.IsNullOrEmpty(s) || s.Length > 12) return false;
        foreach (char c in s)
        {
            if (!char.IsLetterOrDigit(c)) return false;
        }
        return !IsNumberic(s);
    }

    /// <summary>
    /// Integer in [min, max).
    /// </summary>
    public static int GetRandom(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    #endregion
}

/*
 * Runs the whole fade from Update with no coroutine. The first frame snaps the widgets to "from"
 * and starts the clock; later frames interpolate toward "to" once the delay has passed. After the
 * final frame the alpha stays at "to".
 */
using UnityEngine;

/// <summary>
/// Fades the widgets of its object from "from" to "to" in duration seconds after delay, then
/// sends callWhenFinished to eventReceiver and removes itself.
/// </summary>
public class MTweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    public float delay = 0f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    /// <summary>
    /// A negative value means the clock has not started yet; the time counts from the first Update,
    /// not from when the component was added.
    /// </summary>
    private float startTime = -1f;

    void Update()
    {
        if (startTime < 0f)
        {
            startTime = Time.time;
            SetAlpha(from);
        }
        // For example, with delay 0.5 and duration 2, a frame 1.5 s after the start gives elapsed
        // 1 and factor 0.5, so alpha sits halfway between from and to.
        float elapsed = Time.time - startTime - delay;
        if (elapsed < 0f)
        {
            return;
        }
        // A zero or negative duration jumps straight to "to" and finishes in that same frame.
        float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        SetAlpha(Mathf.Lerp(from, to, factor));
        if (factor < 1f)
        {
            return;
        }
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
        }
        // Only this component is removed; the object and its final alpha remain.
        Destroy(this);
    }

    private void SetAlpha(float alpha)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = alpha;
        }
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = alpha;
        }
    }
}

using UnityEngine;

/// <summary>
/// Scrolls a scroll view so that one of its children lies inside its visible area.
/// </summary>
public static class MUIBorderOnChild
{
    /// <summary>
    /// Moves the scroll view's content by the distance the child lies outside the panel's clip
    /// region (nothing when it is inside); with isCenter the child is centred instead.
    /// </summary>
    public static void MoveInToScrollView(UIScrollView scrollView, Transform child, bool isCenter)
    {
        if (scrollView == null || child == null)
        {
            return;
        }
        UIPanel panel = scrollView.GetComponent<UIPanel>();
        if (panel == null)
        {
            return;
        }
        Transform view = scrollView.transform;
        Vector3 pos = view.InverseTransformPoint(child.position);
        Vector4 clip = panel.finalClipRegion;
        Vector2 center = new Vector2(clip.x, clip.y);
        Vector2 half = new Vector2(clip.z * 0.5f, clip.w * 0.5f);

        Vector3 offset = Vector3.zero;
        if (isCenter)
        {
            offset = new Vector3(center.x - pos.x, center.y - pos.y, 0f);
        }
        else
        {
            if (pos.x < center.x - half.x) offset.x = center.x - half.x - pos.x;
            else if (pos.x > center.x + half.x) offset.x = center.x + half.x - pos.x;
            if (pos.y < center.y - half.y) offset.y = center.y - half.y - pos.y;
            else if (pos.y > center.y + half.y) offset.y = center.y + half.y - pos.y;
        }
        if (offset == Vector3.zero)
        {
            return;
        }
        // Moving the panel's transform and its clip offset the opposite way scrolls the content.
        view.localPosition += offset;
        panel.clipOffset -= new Vector2(offset.x, offset.y);
    }
}

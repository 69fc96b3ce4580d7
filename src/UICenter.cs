/*
 * Centers a target inside its scrolling panel. The target's position in the panel's local space is
 * compared with the clip center, and the panel is moved by the opposite offset, either with a
 * spring animation or at once with the clip range shifted to match.
 */
using UnityEngine;

/// <summary>
/// 把拖动面板移到使指定物体处于面板中心的位置。
/// </summary>
public class UICenter
{
    public static void Recenter(GameObject target)
    {
        Recenter(target, true);
    }

    public static void Recenter(GameObject target, bool isAnimation)
    {
        if (target == null)
        {
            return;
        }
        UIDraggablePanel draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(target);
        if (draggablePanel == null)
        {
            return;
        }
        Transform panelTrans = draggablePanel.transform;
        UIPanel panel = draggablePanel.GetComponent<UIPanel>();
        Vector3 center = Vector3.zero;
        if (panel != null)
        {
            center = new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
        }
        // Example: with the clip center at (0,0) and the target at local (120,-40), the offset is
        // (120,-40), and the panel moves to its position minus that, bringing the target to the
        // center. z is zeroed so depth never changes.
        Vector3 offset = panelTrans.InverseTransformPoint(target.transform.position) - center;
        offset.z = 0f;
        Vector3 position = panelTrans.localPosition - offset;
        if (isAnimation)
        {
            SpringPanel.Begin(draggablePanel.gameObject, position, 8f);
        }
        else
        {
            // Moving the transform by minus the offset and the clip by plus the offset keeps the
            // visible window fixed on screen while the content slides under it.
            panelTrans.localPosition = position;
            if (panel != null)
            {
                Vector4 clip = panel.clipRange;
                clip.x += offset.x;
                clip.y += offset.y;
                panel.clipRange = clip;
            }
        }
    }
}

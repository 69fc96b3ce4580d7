/*
 * Reparents the circle highlight onto the guide target and moves it to the target's local origin.
 */
using UnityEngine;

/// <summary>
/// 新手指引的圆形高亮圈，放在目标上（预制 7003、7117）。
/// </summary>
public class GuideHightLightCircle : AbstractHightLight
{
    public override void create(Transform target, byte boundsType)
    {
        transform.parent = target;
        transform.localPosition = Vector3.zero;
    }
}

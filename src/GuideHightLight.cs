/*
 * Reparents the square highlight onto the guide target and centres it at the target's local
 * origin.
 */
using UnityEngine;

/// <summary>
/// 新手指引的方形高亮框，放在目标上（预制 7002）。
/// </summary>
public class GuideHightLight : AbstractHightLight
{
    public override void create(Transform target, byte boundsType)
    {
        transform.parent = target;
        transform.localPosition = Vector3.zero;
    }
}

/*
 * Its OnStart calls Reset and then Play(true) on each UITweener that GetComponentsInChildren
 * returns.
 */
using UnityEngine;

/// <summary>
/// 一组动画：OnStart时从头播放子物体上的全部动画。
/// </summary>
public class iTweenGroup : MonoBehaviour
{
    public void OnStart()
    {
        // Tweeners on inactive objects are left out, since includeInactive defaults to false here.
        UITweener[] tweeners = GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].Reset();
            tweeners[i].Play(true);
        }
    }
}

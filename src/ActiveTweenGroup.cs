/*
 * Restarts every tweener under this object from the beginning when it starts. Each tweener is
 * first pointed at eventReceiver if one is set.
 */
using UnityEngine;

/// <summary>
/// 一组动画：OnStart时从头播放子物体上的全部动画。
/// </summary>
public class ActiveTweenGroup : MonoBehaviour
{
    // 动画结束时收到通知的物体
    public GameObject eventReceiver;

    // 启用时播放（PointListScript 打开地图时启用）
    void Start()
    {
        OnStart();
    }

    public void OnStart()
    {
        UITweener[] tweeners = GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; i++)
        {
            if (eventReceiver != null)
            {
                tweeners[i].eventReceiver = eventReceiver;
            }
            // Calling Reset before Play(true) makes each tween run forward again from its start.
            tweeners[i].Reset();
            tweeners[i].Play(true);
        }
    }
}

/*
 * A soldier figure whose setState plays or stops a named clip on its Animation component, and does
 * nothing if no such component is attached.
 */
using UnityEngine;

/// <summary>
/// 一个士兵的形象。
/// </summary>
public class SigleSoliderItem : MonoBehaviour
{
    /// <summary>
    /// 播放（isPlay）或停止名为state的动作。
    /// </summary>
    public void setState(string state, bool isPlay)
    {
        Animation anim = GetComponent<Animation>();
        if (anim == null)
        {
            return;
        }
        if (isPlay)
        {
            anim.Play(state);
        }
        else
        {
            anim.Stop(state);
        }
    }
}

/*
 * Replays the button's UITweener from its start when asked, and does nothing if the object has
 * none.
 */
using UnityEngine;

/// <summary>
/// 主界面的功能按钮；功能新开时播放按钮的出现动画。
/// </summary>
public class FunctionButtonViewScript : MonoBehaviour
{
    public void PlayAddButtonAnimation()
    {
        UITweener tween = GetComponent<UITweener>();
        if (tween != null)
        {
            tween.Reset();
            tween.Play(true);
        }
    }
}

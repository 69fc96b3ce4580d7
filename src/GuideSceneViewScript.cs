/*
 * A guide screen that runs the base close first. It then sends FunctionName to
 * OnBackEventReceiver, but only when both are set.
 */
using UnityEngine;
using com.think.manager.guide;

/// <summary>
/// 通用新手指引界面；关闭时通知打开指引的界面。
/// </summary>
public class GuideSceneViewScript : SceneViewer
{
    public GuideItem GuideItem { get; set; }

    public GameObject OnBackEventReceiver { get; set; }

    public string FunctionName { get; set; }

    public bool IsOut { get; set; }

    public override void OnBack()
    {
        base.OnBack();
        if (OnBackEventReceiver != null && !string.IsNullOrEmpty(FunctionName))
        {
            OnBackEventReceiver.SendMessage(FunctionName, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/*
 * Shows help text for ParentView by reading and writing the label directly. It can also hide the
 * question part.
 */
using UnityEngine;

/// <summary>
/// 帮助界面：显示打开它的界面的帮助文字。
/// </summary>
public class HelpViewer : SceneViewer
{
    public UILabel labelHelp;
    public GameObject objAsk;

    public SceneViewer ParentView { get; set; }

    public string HelpText
    {
        get { return labelHelp.text; }
        set { labelHelp.text = value; }
    }

    /// <summary>
    /// 不显示提问部分（登录界面还没有角色）。
    /// </summary>
    public void ClostAsk()
    {
        Utils.SetActive(objAsk, false);
    }
}

/*
 * Holds the peach-picking response for this view.
 */
using com.think.messages;

/// <summary>
/// 华容道（摘桃）界面。
/// </summary>
public class HuaRongDaoViewScript : SceneViewer
{
    public PickPeachResponse Response { get; set; }
}

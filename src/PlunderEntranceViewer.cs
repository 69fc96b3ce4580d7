using com.think.messages;

/// <summary>
/// 掠夺入口界面。
/// </summary>
public class PlunderEntranceViewer : SceneViewer
{
    public NewPlunderResponse Response { get; set; }
}

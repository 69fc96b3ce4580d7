/// <summary>
/// 通用对话框界面；TYPE 的值即其场景编号。
/// </summary>
public class DialogManageView : SceneViewer
{
    public enum TYPE
    {
        GENERAL = 60000
    }
}

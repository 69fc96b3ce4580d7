/// <summary>
/// 首充 VIP 界面。
/// </summary>
public class FirstVipViewScript : SceneViewer
{
}

/// <summary>
/// 会员（VIP），提示信息由SceneViewer.ResponseHint显示。
/// </summary>
public class VipViewScript : SceneViewer
{
}

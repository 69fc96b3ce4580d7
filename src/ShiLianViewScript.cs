/// <summary>
/// 试炼：每一行是一个ShiLianItemScript。
/// </summary>
public class ShiLianViewScript : SceneViewer
{
}

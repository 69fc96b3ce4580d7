using com.think.messages;

/// <summary>
/// 材料掉落详情界面。
/// </summary>
public class MaterialDetailViewScript : SceneViewer
{
    public PlayerMapItemsResponse Response { get; set; }
}

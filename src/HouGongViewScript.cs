/*
 * Holds four harem responses: a single harem, the harem list, one operation and the operation
 * list.
 */
using com.think.messages;

/// <summary>
/// 后宫界面。
/// </summary>
public class HouGongViewScript : SceneViewer
{
    public HaremResponse HarmRes { get; set; }

    public HaremListResponse Response { get; set; }

    public HaremOperateResponse OperateResponse { get; set; }

    public HaremOperateListResponse OperateListResponse { get; set; }
}

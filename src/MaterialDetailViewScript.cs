/*
 * Shows a map item's name and count; the Response setter writes both labels at once.
 */
using com.think.messages;

/// <summary>
/// 材料掉落详情界面。
/// </summary>
public class MaterialDetailViewScript : SceneViewer
{
    public UILabel labelName;
    public UILabel labelNum;

    private PlayerMapItemsResponse response;

    public PlayerMapItemsResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // The value must be non-null, because its fields are read without a check.
            labelName.text = response.Name;
            labelNum.text = "数量：" + response.Num;
        }
    }
}

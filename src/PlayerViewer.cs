/*
 * Setting UserID sends a player detail query at once. Assigning Response fills the name and level
 * labels, and general details are only stored.
 */
using com.think.messages;

/// <summary>
/// 其他玩家的信息界面。
/// </summary>
public class PlayerViewer : SceneViewer
{
    private int userId;

    /// <summary>
    /// 要查看的玩家：设置时向服务器查询。
    /// </summary>
    public int UserID
    {
        get { return userId; }
        set
        {
            userId = value;
            // This sends even when the same id is set again; the other two arguments are always 0.
            RequestFactory.SendQueryPlayerDetailRequest(0, userId, 0);
        }
    }

    public UILabel labelName;
    public UILabel labelLevel;

    private QueryPlayerDetailResponse response;

    public QueryPlayerDetailResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelName.text = response.User_name;
            labelLevel.text = response.Level + "级";
        }
    }

    private QueryPlayerGeneralDetailResponse generalDetail;

    public void UpdatePlayerGeneral(QueryPlayerGeneralDetailResponse response)
    {
        generalDetail = response;
    }
}

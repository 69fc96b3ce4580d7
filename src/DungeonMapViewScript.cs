/*
 * Forwards the map id, the map response and mode updates to PointListScript. A reward response
 * opens RewardViewer with this object as its receiver, and EndBox then calls pointList.DelReward.
 */
using com.think.messages;

/// <summary>
/// 新副本地图界面：关卡点列表和地图奖励宝箱（PointListScript）。
/// </summary>
public class DungeonMapViewScript : SceneViewer
{
    public PointListScript pointList;

    private int mapId;

    public int MapId
    {
        get { return mapId; }
        set
        {
            // The id is also kept here because SetDungeonGeneralIsSucc needs it for its request.
            mapId = value;
            pointList.MapId = value;
        }
    }

    public DungeonMapResponse Response
    {
        set
        {
            pointList.Response = value;
        }
    }

    public DungeonModelResponse MapModeResponse
    {
        set
        {
            pointList.UpdateMapDungeonMode(value);
        }
    }

    public DungeonGeneralModelResponse PointModeResponse { get; set; }

    public DungeonGeneralListResponse GeneralListResponse { get; set; }

    /// <summary>
    /// 领取地图宝箱：打开宝箱界面（RewardViewer），领完后它回调 EndBox。
    /// </summary>
    public AwardBoxListRensponse RewardResponse
    {
        set
        {
            RewardViewer viewer = SceneManager.Instance.loadScene<RewardViewer>(SceneID.RewardView);
            // If loadScene returns null, nothing is opened and the reward list is not passed on.
            if (viewer != null)
            {
                viewer.EventReceiver = gameObject;
                viewer.AwardLis = value.AwardBoxList;
            }
        }
    }

    private void EndBox()
    {
        pointList.DelReward();
    }

    /// <summary>
    /// 关卡武将已被击败：重新取地图的关卡状态。
    /// </summary>
    public void SetDungeonGeneralIsSucc(int generalId)
    {
        RequestFactory.sendDungeonRequest((byte)0, mapId, (byte)0, 0, false, 0);
    }
}

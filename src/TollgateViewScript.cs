/*
 * Holds the data for the pass-the-gate screen: the general list response, one selected gate, and
 * that gate's fight list. Each is stored and returned unchanged, and none of these accessors
 * updates the display.
 */
using com.think.messages;

/// <summary>
/// 过关斩将：关卡武将列表。
/// </summary>
public class TollgateViewScript : SceneViewer
{
    private ThroughDungeonGeneralListResponse response;
    private ThroughDungeonGeneralResponse tollgateResponse;
    private ThroughFightListResponse tollgateFightList;

    public ThroughDungeonGeneralListResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 一个关卡。
    /// </summary>
    public ThroughDungeonGeneralResponse TollgateResponse
    {
        get { return tollgateResponse; }
        set { tollgateResponse = value; }
    }

    /// <summary>
    /// 关卡的战斗列表。
    /// </summary>
    public ThroughFightListResponse TollgateFightList
    {
        get { return tollgateFightList; }
        set { tollgateFightList = value; }
    }
}

/*
 * Country fight map screen. On awake it sets itself as CountryFightMain's parent. On start it sets
 * inView to 1 and takes any map and buff-list responses waiting in GameCache, clearing each one so
 * it is used only once. On destroy, inView goes back to 0. Setting MapResponse passes it on to
 * CountryFightMain and enables dragging.
 */
using System.Collections.Generic;
using com.think.messages;

public class CountryFightMapViewer : SceneViewer
{
    /// <summary>
    /// 1 while the map is open (ResponseAdapter then leaves the war-state responses queued)
    /// </summary>
    public static int inView;
    public static int getResponseType;

    public CountryFightMain FightMain;

    public List<ClanFightResponse> responseList = new List<ClanFightResponse>();

    /// <summary>
    /// The map can be dragged once it has been shown
    /// </summary>
    public bool viewMoveInit;

    public short CurrentPlayerStrongholdId { get; set; }
    public int EndPointState { get; set; }
    public int SelfPlayerCamp { get; set; }

    public ClanFightPointResponse PointResponse { get; set; }
    public ClanFightWaytResponse WaytResponse { get; set; }
    public ClanFightPlayerSelfResponse PlayerSelfResponse { get; set; }
    public ClanFightResponse FightDateResponse { get; set; }
    public ClanfightPointInsideResponse PointInsideResponse { get; set; }
    public List<int> PointPlayerNum { get; set; }
    public ClanFightEndAwardResponse TempAwardResponse { get; set; }

    private ClanFightMapResponse mapResponse;

    public ClanFightMapResponse MapResponse
    {
        get { return mapResponse; }
        set
        {
            mapResponse = value;
            FightMain.Response = value;
            viewMoveInit = true;
        }
    }

    protected override void _OnAwake()
    {
        base._OnAwake();
        // This is done on awake so the fight main already has its parent before start passes any
        // response to it.
        FightMain.MParnt = this;
    }

    protected override void _OnStart()
    {
        base._OnStart();
        // The field is static, so it can be checked without a reference to this screen.
        inView = 1;
        if (GameCache.FightMapResponse != null)
        {
            // This uses the setter, so FightMain gets the map and dragging is enabled as well.
            MapResponse = GameCache.FightMapResponse;
            GameCache.FightMapResponse = null;
        }
        if (GameCache.FightBuffList != null)
        {
            FightMain.BuffListResponse = GameCache.FightBuffList;
            GameCache.FightBuffList = null;
        }
    }

    protected override void _OnDestroy()
    {
        inView = 0;
        base._OnDestroy();
    }

    public void ResetCountryFight()
    {
        RequestFactory.SendClanFightRequest(0, 0);
    }
}

/// <summary>
/// Request kinds for the clan fight: inspire, get stronghold id, and player detail.
/// </summary>
public enum ClanFightType
{
    INSPIRE = 1,
    GET_STRONGHOLD_ID = 2,
    PLAYER_DETAIL_INFO = 3
}

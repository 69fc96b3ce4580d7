/*
 * Stores the player strategy list for the strategy view. On start it uses the list cached in
 * GameCache.playerStrategy if there is one, and otherwise sends a strategy request; later
 * additions reread the cache.
 */
using com.think.messages;

/// <summary>
/// 密技（战术）。
/// </summary>
public class StrategyViewScript : SceneViewer
{
    private PlayerStrategyListResponse response;

    /// <summary>
    /// 新增或更新一个密技（已在GameCache.playerStrategy中）。
    /// </summary>
    public void AddPlayerStrategy(PlayerStrategyResponse strategy)
    {
        UpdatePlayerStrategyList(GameCache.playerStrategy, false);
    }

    public void UpdatePlayerStrategyList(PlayerStrategyListResponse response, bool isReset)
    {
        this.response = response;
    }

    protected override void _OnStart()
    {
        base._OnStart();
        if (GameCache.playerStrategy != null)
        {
            UpdatePlayerStrategyList(GameCache.playerStrategy, true);
        }
        else
        {
            // When nothing is cached yet, a player strategy request is sent instead; the three
            // zero arguments are passed as they stand.
            RequestFactory.SendPlayerStrategyRequest(0, 0, 0);
        }
    }
}

/*
 * Boss fight screen. On start it takes any menu, synopsis and player-count responses waiting in
 * GameCache. Each one is moved onto this screen and its cache entry is cleared, so it is used only
 * once. Setting the menu fills in the boss name and the health values.
 */
using com.think.messages;

public class BossFightViewScript : SceneViewer
{
    public BossFightInfo bossFightInfo;
    public BossViewInfo bossViewInfo;
    public UILabel labelBossName;

    public bool IsWorldBoss { get; set; }

    public BossFightSynopsisListResponse BossFightSynopsis { get; set; }
    public BossFightPeopleNumberResponse BossFightPeopleNumber { get; set; }
    public ListPlayerBossFightResponse ListPlayerBossFight { get; set; }
    public BossFightResultResponse PlayerBossFightResult { get; set; }
    public PlayerBossFightHarmResponse PlayerBossfightharm { get; set; }
    public PlayerBossFightResponse bossPlayerResponse { get; set; }
    public ExpeditionResponse Expedition { get; set; }
    public ExpeditionFightResponse ExpeditionFight { get; set; }
    public ExpeditionFightResultResponse ExpeditionFightResult { get; set; }

    private BossFightMenuResponse bossFightMenu;

    public BossFightMenuResponse BossFightMenu
    {
        get { return bossFightMenu; }
        set
        {
            bossFightMenu = value;
            labelBossName.text = bossFightMenu.BossName;
            bossViewInfo.MaxHP = bossFightMenu.MaxHp;
            bossViewInfo.RealHP = bossFightMenu.Hp;
            bossViewInfo.SetHp(false);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        // Each cached response is cleared after use, so reopening the screen does not show stale
        // data again.
        if (GameCache.bossFightMenuResponse != null)
        {
            // This goes through the property setter, so the name label and health bar are filled
            // as well.
            BossFightMenu = GameCache.bossFightMenuResponse;
            GameCache.bossFightMenuResponse = null;
        }
        if (GameCache.bossFightSynopsisListResponse != null)
        {
            BossFightSynopsis = GameCache.bossFightSynopsisListResponse;
            GameCache.bossFightSynopsisListResponse = null;
        }
        if (GameCache.bossFightPeopleNumberResponse != null)
        {
            BossFightPeopleNumber = GameCache.bossFightPeopleNumberResponse;
            GameCache.bossFightPeopleNumberResponse = null;
        }
    }

    public void AddBossResultTips(int result)
    {
        // A result of 1 means the boss was killed. Any other value, for example 0, shows the tip
        // that the fight has ended.
        SceneManager.Instance.AddTips(result == 1 ? "Boss已被击杀" : "Boss战已结束");
    }
}

/*
 * Holds static values shared by login, scene and fight code. Nothing here belongs to an instance,
 * so every reader sees the last value any code wrote. The only method clears the per-scene
 * navigation page map, which returns each scene to its default page. Most fields start at their
 * type defaults; a few have explicit starting values.
 */
using System.Collections.Generic;
using com.think.messages;

/// <summary>
/// 全局缓存：登录、场景和战斗之间共用的数据。
/// </summary>
public class GameCache
{
    #region PlayerPrefs 键
    /// <summary>
    /// Key names for stored preferences. Renaming one means values saved under the old name are no
    /// longer read through that constant.
    /// </summary>
    public const string USER_NAME_KEY = "userName";
    public const string PASS_WORD_KEY = "passWord";
    public const string AUDIO_SETTING = "audioSetting";
    public const string AUDIO_BGVOLUME = "audioBgVolume";
    public const string KEY_GENERAL_BORROW = "generalBorrow";
    public const string SEND_INSTALLED_APP = "sendInstalledApp";
    #endregion

    #region 账号与服务器
    /// <summary>
    /// Both start as empty strings rather than null.
    /// </summary>
    public static string userName = string.Empty;
    public static string userPassword = string.Empty;
    public static bool hasOldAccount;
    public static bool isSDKRequest;
    public static int accountId;
    public static int playerUserid;
    public static int server_id;
    public static ServerResponse sResponse;
    public static short generalVersion;
    public static bool IsInGame;
    public static bool IsFirstRole;
    public static int lastestGuideId;
    public static string installedapp;
    // the text of the dialog shown when the connection to the server is lost
    public static string message = "与服务器的连接已断开";
    #endregion

    #region 声音
    public static bool playAduio = true;
    public static float audioBgVolume = 1f;
    #endregion

    #region 界面
    /// <summary>
    /// Maps a scene id to its navigation page index. A scene with no entry uses the default page.
    /// </summary>
    public static Dictionary<int, byte> SceneNavipaneIndexs = new Dictionary<int, byte>();
    public static int[] cachedSceneInfoFromTask;
    public static string taskName;
    public static string taskState;
    public static QuestNotifyResponse taskResponse;
    public static bool IsWorldMap;
    public static bool IsShowYun = true;
    public static bool isfirst = true;
    public static bool IsYuanZhen;
    public static bool isClickFive;
    public static int tempCountryId;
    public static int currentAdviserImageId;
    public static int upgradeGeneralId;
    public static int upgradeItemId;
    public static int materialId = -1;
    /// <summary>
    /// Has a fixed 256 entries, so valid indexes run from 0 to 255.
    /// </summary>
    public static bool[] IsCheckMap = new bool[256];
    public static string[] bannerName = new string[] { "banner_wei", "banner_shu", "banner_wu" };
    /// <summary>
    /// Index 0 is empty, and indexes 1 to 17 name the attribute ids, so key 7 shows "兵力".
    /// FightStrategyAttributeScript falls back to the numeric id for keys 18 and above.
    /// </summary>
    public static string[] PropertiesNameMapping = new string[] { string.Empty, "普通攻击", "战法攻击", "策略攻击", "普通防御", "战法防御", "策略防御", "兵力", "闪避", "暴击", "格挡", "命中", "韧性", "破击", "武力", "战法", "智谋", "怒气" };
    #endregion

    #region 副本与战斗
    public static int CurrentDungeonId;
    public static int dungeonMapID;
    public static DungeonMapResponse dungeonMapResponse;
    public static BossDungeonRequest saveDugeon;
    public static bool IsNewDungeon = true;
    public static bool IsLockFightResult;
    public static PlayerFightResponse fightResp;
    public static int bloodBattleFightLogId;
    public static BloodyBattleResponse BloodyBattle;
    /// <summary>
    /// The list is created up front, so code can add to it without a null check.
    /// </summary>
    public static List<AwardMenuResponse> awards = new List<AwardMenuResponse>();
    public static MorrowAwardListResponse MorrowAward;
    public static PlayerCityResponse playerCities;
    public static PlayerStrategyListResponse playerStrategy;
    public static PlayerRecruitGeneralResponse RecruitGeneralList;
    public static LegionFightResponse legionFightResponse;
    public static Player_GVE_InfoListResponse gveInfoResponse;
    public static BossFightMenuResponse bossFightMenuResponse;
    public static BossFightSynopsisListResponse bossFightSynopsisListResponse;
    public static BossFightPeopleNumberResponse bossFightPeopleNumberResponse;
    public static ClanFightMapResponse FightMapResponse;
    public static ClanFightPlayerBuffListResponse FightBuffList;
    #endregion

    /// <summary>
    /// 各场景的导航页回到默认（第一页）。
    /// </summary>
    public static void setDefaultNavipaneIndex()
    {
        SceneNavipaneIndexs.Clear();
    }
}

/// <summary>
/// 本包的发行信息：渠道、SDK、登录与付费方式、统计开关。
/// </summary>
public class GameInfo
{
    /// <summary>
    /// The private constructor makes instance the only GameInfo object. Its public fields are
    /// writable defaults that other code can overwrite at any time.
    /// </summary>
    private GameInfo() { }

    public static readonly GameInfo instance = new GameInfo();

    public string Publisher = "0";
    public byte ClientType = 1;
    public string ClientVersion = "1.0.0";
    /// <summary>
    /// The default of 0 matches none of the GameSdkType codes.
    /// </summary>
    public int SdkType = 0;
    public int LoginType = 1;
    public int LoginRequestType = 0;
    public byte LoginRequsetTypeNew = 0;
    public int PayType = 1;
    public bool IsAgreement = false;
    public bool UserCenter = false;
    public bool UseSdkExitUI = false;
    public bool ChangeUserAccount = false;
    public bool StaticsticsInGame = false;
    public bool StaticsticsSelectGameServer = false;
    public bool StatisticsCreatePlayer = false;
}

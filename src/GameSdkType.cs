/// <summary>
/// SDK类型（GameInfo.SdkType）。
/// </summary>
public class GameSdkType
{
    /// <summary>
    /// The codes run from 1001 to 1009 with no entry for 1004 or 1008, so those two values match
    /// none of these constants.
    /// </summary>
    public const int TY_SDK_TYPE = 1001;
    public const int WKTY_SDK_TYPE = 1002;
    public const int WKTY_SDK_TYPE_YY = 1003;
    public const int YPWZ_TW_SDK_TYPE = 1005;
    public const int WKTY_SDK_TYPE_YDMM = 1006;
    public const int _37WAN_SDK_TYPE = 1007;
    public const int WKTY_SDK_TYPE_DKWAN = 1009;
}

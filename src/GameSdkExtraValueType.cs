/// <summary>
/// AndroidGameSdk.getExtraValue 取值的类型。
/// </summary>
public class GameSdkExtraValueType
{
    public const int USER_ID = 1;
    public const int CHANNEL_ID = 2;
    public const int USER_NAME = 3;
}

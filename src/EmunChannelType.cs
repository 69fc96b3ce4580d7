/// <summary>
/// 渠道编号（与 GameInfo.SdkType 比较）。
/// </summary>
public class EmunChannelType
{
    public const int M4399 = 1008;
}

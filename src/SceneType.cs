/// <summary>
/// 场景编号（与代码里按字面值打开同一界面的编号相同）
/// </summary>
public class SceneType
{
    /// <summary>
    /// Plain int constants that can be used directly wherever a scene number is expected.
    /// </summary>
    public const int ChatView = 60055;
    public const int LivingStonePackage = 60638;
    public const int SoulStoneDetail = 60640;
}

/*
 * A treasury plunder view that stores the treasury response; isFight is static, so a single flag
 * is shared by every instance.
 */
using com.think.messages;

/// <summary>
/// 掠夺（玩家国库）。
/// </summary>
public class PlunderViewer : SceneViewer
{
    /// <summary>
    /// 是否正在掠夺战斗中。
    /// </summary>
    public static bool isFight;

    private PlayerTreasuryResponse response;

    public PlayerTreasuryResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}

/*
 * A checkpoint menu view; updateMenuItem only keeps the latest checkpoint response, replacing the
 * previous one.
 */
using com.think.messages;

/// <summary>
/// 血战（61088）：关卡菜单。
/// </summary>
public class Pve3MenuView : SceneViewer
{
    private BloodyBattleCheckpointResponse checkpoint;

    /// <summary>
    /// 更新一个关卡。
    /// </summary>
    public void updateMenuItem(BloodyBattleCheckpointResponse response)
    {
        checkpoint = response;
    }
}

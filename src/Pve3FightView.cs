/*
 * A bloody battle view that stores three server responses in plain properties: the battle state,
 * the embattle setup and one fight report. Assigning any of them triggers nothing.
 */
using com.think.messages;

/// <summary>
/// 血战（50127）：布阵和战斗。
/// </summary>
public class Pve3FightView : SceneViewer
{
    private BloodyBattleResponse response;
    private BloodyBattleEmbattleResponse embattleResponse;
    private PlayerFightResponse fightResponse;

    public BloodyBattleResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 布阵。
    /// </summary>
    public BloodyBattleEmbattleResponse EmbattleResponse
    {
        get { return embattleResponse; }
        set { embattleResponse = value; }
    }

    /// <summary>
    /// 一场战斗的战报。
    /// </summary>
    public PlayerFightResponse FightResponse
    {
        get { return fightResponse; }
        set { fightResponse = value; }
    }
}

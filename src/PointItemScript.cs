/*
 * A stage point on the dungeon map. It is white when captured or fightable and gray otherwise, and
 * its fight button asks MParnt_ to start the stage.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 副本地图上的一个关卡点。
/// </summary>
public class PointItemScript : MonoBehaviour
{
    public UISprite spritePoint;

    private DungeonModelResponse response;

    public DungeonMapViewScript MParnt { get; set; }

    public PointListScript MParnt_ { get; set; }

    public DungeonModelResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // Either flag is enough: IsCapture false with IsCanFight true still gives white.
            spritePoint.color = response.IsCapture || response.IsCanFight ? Color.white : Color.gray;
        }
    }

    /// <summary>
    /// 当前可以挑战的关卡。
    /// </summary>
    public void OnFight()
    {
        spritePoint.color = Color.white;
    }

    /// <summary>
    /// 挑战按钮：开打这一关（请求类型 1）；灰色的关卡还不能打。
    /// </summary>
    private void OnFightStage()
    {
        if (response.IsCapture || response.IsCanFight)
        {
            // This uses MParnt_, not MParnt, and passes the dungeon id and map id; the remaining
            // arguments are fixed values.
            MParnt_.SendDungeon(1, response.DungeonId, 0, response.DungeonMapID, false, true);
        }
    }
}

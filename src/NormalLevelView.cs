/*
 * A stage intro view that holds the dungeon general and award box lists. The general's name label
 * can be updated from a model response or from a wrapper, which forwards only when it carries a
 * model.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 普通关卡介绍界面（关卡武将、宝箱和密技）。
/// </summary>
public class NormalLevelView : SceneViewer
{
    public StrategyListScript strategyList;
    public UILabel labelGeneralName;
    public GameObject objTaskTarget;

    public DungeonGeneralListResponse DungeonList { get; set; }

    public AwardBoxListRensponse AwardList { get; set; }

    public void UpdateDungeonGeneral(DungeonGeneralModelResponse response)
    {
        labelGeneralName.text = response.GeneralName;
    }

    public void UpdateDungeonGeneral(DungeonGeneralResponse response)
    {
        if (response.DungeonGeneralModelResponse != null)
        {
            UpdateDungeonGeneral(response.DungeonGeneralModelResponse);
        }
    }

    /// <summary>
    /// 关卡武将已被击败（战斗胜利后）；本界面没有显示它的部件。
    /// </summary>
    public void SetDungeonGeneralIsSucc(int generalId)
    {
    }

    public void CloseTaskTarger()
    {
        // Hides the task target panel; nothing in this class shows it again.
        Utils.SetActive(objTaskTarget, false);
    }
}

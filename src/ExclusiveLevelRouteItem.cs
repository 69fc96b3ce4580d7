/*
 * A route entry holding map and sweep responses. Challenging opens the select screen and passes it
 * this route's chapter.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 专属关卡的一条路线（ExclusiveLevel.mlevelroutes 的实例）。
/// </summary>
public class ExclusiveLevelRouteItem : MonoBehaviour
{
    public DoorsMapResponse Response { get; set; }

    public DoorsSweepResponse DsResponse { get; set; }

    /// <summary>
    /// 挑战本章：打开选卡界面。
    /// </summary>
    void OnChallenge()
    {
        ExclusiveLevelSelect select = SceneManager.Instance.loadScene<ExclusiveLevelSelect>(SceneID.ExclusiveLevelSelect);
        // Nothing is initialised if the screen failed to load or no map response was assigned.
        if (select != null && Response != null)
        {
            select.Init(Response.Chapter);
        }
    }
}

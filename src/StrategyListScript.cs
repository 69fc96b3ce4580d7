/*
 * Keeps a local list of player strategies for the stage intro screen. A full list response
 * replaces the whole list, while a single strategy response replaces the entry with the same
 * Strategy_id, or is appended when no entry matches.
 */
using System.Collections.Generic;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 关卡介绍界面里的玩家密技列表。
/// </summary>
public class StrategyListScript : MonoBehaviour
{
    private List<PlayerStrategyResponse> strategies = new List<PlayerStrategyResponse>();

    public PlayerStrategyListResponse StrategyListResponse
    {
        set
        {
            strategies.Clear();
            // A null response or a null ListStrategy leaves the list empty instead of failing.
            if (value != null && value.ListStrategy != null)
            {
                strategies.AddRange(value.ListStrategy);
            }
        }
    }

    public PlayerStrategyResponse StrategyResponse
    {
        set
        {
            // This is a linear search by Strategy_id, and only the first match is replaced:
            // updating id 7 in [3,7,9] overwrites index 1 and keeps the count at 3.
            for (int i = 0; i < strategies.Count; i++)
            {
                if (strategies[i].Strategy_id == value.Strategy_id)
                {
                    strategies[i] = value;
                    return;
                }
            }
            strategies.Add(value);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战败后展示的战斗攻略（预制 Param.FIGHT_RESULT_RAIDERS）。
/// </summary>
public class FightRaiders : MonoBehaviour
{
    public UILabel labelStrategy;

    public List<string> ListFightStrategy
    {
        set
        {
            labelStrategy.text = string.Join("\n", value.ToArray());
        }
    }
}

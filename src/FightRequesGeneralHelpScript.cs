using System.Collections.Generic;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 攻城战败后的求援面板：可借用的武将（预制 Param.FIGHT_RESULT_HELP）。
/// </summary>
public class FightRequesGeneralHelpScript : MonoBehaviour
{
    public List<GeneralResponse> BoorowGenerals { get; set; }
}

/*
 * Stores the borrowable generals and lists each one as "name Lv.level" on its own line. For
 * example, a level 30 general gives "Name Lv.30" followed by a newline. Every line, including the
 * last one, ends with a newline.
 */
using System.Collections.Generic;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 攻城战败后的求援面板：可借用的武将（预制 Param.FIGHT_RESULT_HELP）。
/// </summary>
public class FightRequesGeneralHelpScript : MonoBehaviour
{
    public UILabel labelGenerals;

    private List<GeneralResponse> boorowGenerals;

    public List<GeneralResponse> BoorowGenerals
    {
        get { return boorowGenerals; }
        set
        {
            boorowGenerals = value;
            string text = string.Empty;
            foreach (GeneralResponse general in value)
            {
                text += general.Name + " Lv." + general.Level + "\n";
            }
            labelGenerals.text = text;
        }
    }
}

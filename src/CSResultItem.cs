/*
 * A knockout match row. Assigning the fight log rewrites its label.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 淘汰赛的一场：双方和胜者。
/// </summary>
public class CSResultItem : MonoBehaviour
{
    public UILabel labelText;

    private NewCrossPlayerFightLogResponse response;

    public NewCrossPlayerFightLogResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // IsSuccess makes the first player the winner, otherwise the second player wins. For
            // example: A VS B，A胜.
            labelText.text = response.UserName + " VS " + response.UserName2 + "，" + (response.IsSuccess ? response.UserName : response.UserName2) + "胜";
        }
    }
}

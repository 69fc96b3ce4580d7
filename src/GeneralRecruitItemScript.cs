/*
 * One card in the five-draw window. It holds a general, a GeneralRecruitViewScript reference and
 * an index, and shows the general's name tinted by General_type.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 点将五次窗口里的一张武将牌（GeneralFiveCountWin）。
/// </summary>
public class GeneralRecruitItemScript : MonoBehaviour
{
    public UILabel labelName;
    public UISprite notifGeneralRecurit;
    public UISprite notifGeneralLost;

    private GeneralResponse response;

    public GeneralRecruitViewScript MViewer { get; set; }

    public int General_Index { get; set; }

    public GeneralResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelName.text = response.Name;
            labelName.color = Color_.GetTraitColor(response.General_type);
        }
    }

    /// <summary>
    /// 翻开（显示武将）或盖上牌。
    /// </summary>
    public bool IsActivite
    {
        set
        {
            // Only the name label is shown or hidden. The stored response and the label colour
            // stay as they were set.
            Utils.SetActive(labelName.gameObject, value);
        }
    }
}

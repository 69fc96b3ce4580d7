/*
 * Shows a general's name and level. Assigning Response refreshes both labels, and a null value is
 * stored but leaves the labels unchanged.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 武将属性面板（魂石界面里）。
/// </summary>
public class NewGeneralAttribute : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;

    private GeneralResponse response;

    public GeneralResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            if (response != null)
            {
                labelName.text = response.Name;
                labelLevel.text = response.Level + "级";
            }
        }
    }
}

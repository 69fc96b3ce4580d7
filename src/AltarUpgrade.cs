/*
 * Fills the upgrade panel from an altar response: resource cost, material cost, luck bar, and the
 * upgrade button's state and caption. Each cost is coloured green when the player has enough.
 * Money affordability is rechecked both here and whenever the viewer reports a money change.
 */
using UnityEngine;
using System;

public class AltarUpgrade : MonoBehaviour
{

    public UILabel[] labelResource;

    public UISlider sliderExp;

    public UILabel labelLucky;

    public UIButtonEventScript buttonUpgrade;

    private com.think.messages.ArmyUnitsResponse response;

    //设置升级需要的信息
    public com.think.messages.ArmyUnitsResponse Response
    {
        set
        {
            response = value;
            Init(response);

        }
    }
    /// <summary>
    /// 升级需要的信息
    /// </summary>
    /// <param name="response"></param>
    private void Init(com.think.messages.ArmyUnitsResponse response)
    {
        string colon = ":";
        // Resourcetype_1 is 1-based: 1 reads SOURCE_NAME[0], and 0 would be out of range.
        SetResourceText(labelResource[0], Param.SOURCE_NAME[response.Resourcetype_1 - 1], colon);
        labelResource[1].text = response.Num1.ToString();

        labelResource[3].text = response.Num.ToString();

        labelResource[3].color = response.Num <= response.Bag_material ? Color.green : Color.red;

        labelLucky.text = response.Current_luck+ "/" + response.Max_luck;
        // For example, 30 luck of 100 gives 0.3; this is float division, so Max_luck 0 yields NaN
        // or infinity instead of throwing.
        sliderExp.sliderValue = (float)response.Current_luck / (float)response.Max_luck;

        // Even statuses 0 and 2 pass true; sTemp maps 0..3 to their captions, and any other Status
        // throws.
        buttonUpgrade.setState(response.Status % 2 == 0);

        string[] sTemp = new string[] { "升级", "不可升级", "升阶", "不可升阶" };

        buttonUpgrade.labelButtonName.text = sTemp[response.Status];

        CheckMoneyIsEnouch(System.Convert.ToInt64(com.think.data.cache.player.PlayerManager.instance.GetProperty(com.think.data.cache.player.Property.money)));
    }

    public void CheckMoneyIsEnouch(long money)
    {
        if (response != null)
        {
            labelResource[1].color = response.Num1 <= money ? Color.green : Color.red;
        }
    }

    private void SetResourceText(UILabel label, string sMsg, string key)
    {
        // Drops the name's last character and appends key, so "ABC" becomes "AB:"; an empty name
        // throws.
        label.text = sMsg.Substring(0, sMsg.Length - 1) + key;
    }

    private void OnUpgrade()
    {
        RequestFactory.SendArmyAdviserRequest(1);
    }

}

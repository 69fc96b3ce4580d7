/*
 * Drives the adviser altar screen: it shows the player's two currencies and the altar material
 * count, and routes each altar response to the image and upgrade panels. On start it subscribes to
 * money and gold changes and sends an altar request with argument 0. The Response setter hands the
 * data to AltarImage, whose Init calls back through altarDelegate so AltarUpgrade receives the
 * same response. Money changes also recheck whether the upgrade cost is affordable.
 */
using UnityEngine;
using com.think.io;
using com.think.messages;
using com.think.data.cache.player;
using System;

public class AdviserAltarViewer : SceneViewer,PlayerPropertyUpdater
{
    public UILabel[] labelResourceInfo;//0金币 1金条 2圣祭品
    public AltarImage altarImage;
    public AltarUpgrade altarUpgrade;
    public GameObject mPrfabsBoxTips;
    protected override void _OnAwake()
    {
        base._OnAwake();
        // Must be wired before any Response arrives, because AltarImage.Init invokes the delegate
        // without a null check.
        altarImage.altarDelegate = UpdateAltarData;
    }

    protected override void _OnStart()
    {
        base._OnStart();
        PlayerManager.instance.Regist(Property.money, this, true);
        PlayerManager.instance.Regist(Property.gold, this, true);
        
        RequestFactory.SendArmyAdviserRequest(0);
    }

    protected override void _OnDestroy()
    {
        PlayerManager.instance.Unregist(Property.gold, this);
        PlayerManager.instance.Unregist(Property.money, this);
        base._OnDestroy();
    }

    //更新玩家属性
    public void UpdatePlayerProperty(Property p, object value)
    {
        if (p == Property.gold)
        {
            labelResourceInfo[0].text = value.ToString();
        }
        else if (p == Property.money)
        {
            labelResourceInfo[1].text = value.ToString();
            altarUpgrade.CheckMoneyIsEnouch(Convert.ToInt64(value));
        }
    }

    public ArmyUnitsResponse Response
    {
        set
        {
            altarImage.Response = value;
            labelResourceInfo[2].text = altarImage.Response.Bag_material.ToString();
            // Status 0 shows no tip; 2 shows the green success tip and any other positive value
            // shows the red failure tip.
            if (altarImage.Response.Upgrade_status > 0)
            {
                
                if (altarImage.Response.Upgrade_status == 2)
                {
                    // 升级成功
                    AddViewTip2(mPrfabsBoxTips, this.gameObject, "升级成功", Color.green);
                }
                else
                {
                    //添加提示 升级失败
                    AddViewTip2(mPrfabsBoxTips, this.gameObject, "升级失败", Color.red);
                }
            }
        }
    }

    //数据更新 响应后 
    private void UpdateAltarData(com.think.messages.ArmyUnitsResponse response)
    {
        altarUpgrade.Response = response;
    }

    //前往资源符显示界面
    private void OnResource()
    {
        OnBack();
        SceneManager.Instance.loadScene((int)Map.adviser_resource);
    }
}

/*
 * Runs the shared frame around a scene: title, back, help and revert buttons, navigation tabs and
 * the fight capacity label. InitSceneId reads the scene's entry from SceneSwitchManager to set the
 * title, build the tabs and choose the help button and revert sprite. Each tab click reaches
 * OnSwitch, which stores the tab per scene in GameCache, forwards the index and function id to the
 * parent viewer, and may load another scene. While a capacity label exists, the view is registered
 * with PlayerManager for fight_capacity from Awake to OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.think.data.cache.player;
using com.think.data.switchScene;

public class FrameWorkViewScript : ComponentViewer, PlayerPropertyUpdater
{
    public UILabel labelTitle;
    public UIButtonEventScript btnBack;
    public UIButtonEventScript btnHelp;
    public NavipaneItem[] navipanes;
    public GameObject background;

    public UILabel labelFight_CapaCity;
    public UISprite spriteRevert;

    int fightCapaCity = 0;
    bool isInst;

    /// <summary>
    /// When true, capacity changes show at once; when false, rises are held back and counted in
    /// HasChangeFightCapaCityNum.
    /// </summary>
    public bool IsImmediateFightCapaCity
    {
        get { return isImmediateFightCapaCity; }
        set { isImmediateFightCapaCity = value; }

    }
    bool isImmediateFightCapaCity = true;
    public int HasChangeFightCapaCityNum
    {
        get;
        set;
    }

    public int NaviIndex { get; set; }

    void Awake()
    {
        hideNotify();
        if (labelFight_CapaCity != null)
            PlayerManager.instance.Regist(Property.fight_capacity, this, true);
    }

    void OnDestroy()
    {
        if (labelFight_CapaCity != null)
            PlayerManager.instance.Unregist(Property.fight_capacity, this);
    }

    /// <summary>
    /// Goes through isChecked, so it unchecks the other tabs and sends the switch message unless
    /// the tab is already checked.
    /// </summary>
    public void SetNavipaneIndex(int index)
    {
        navipanes[index].isChecked = true;
    }

    protected override void InitSceneId()
    {
        SceneItem item = SceneSwitchManager.instance.GetSceneItem(sceneId);
        if (item != null)
        {
            Title = item.Title;
            if (item.NaviPaneItems != null)
                NavipaneItems = item.NaviPaneItems;
            else
                hideNotify();

            Utils.SetActive(btnHelp.gameObject, item.IsHelp);

        }
        // The back button's notify id is the scene id times 1000 plus 999, e.g. 60003 gives
        // 60003999.
        FunctionNotify functionNotify = btnBack.GetComponent<FunctionNotify>();
        if (functionNotify)
            functionNotify.FunctionId = sceneId * 1000 + 999;
        // Scenes in this list get sprite 10204 on the revert button; all others get 10655.
        switch (sceneId)
        {
            case 60003:
            case 60004:
            case 60005:
            case 60007:
            case 60009:
            case 60010:
            case 60015:
            case 60016:
            case 60017:
            case 60020:
            case 60040:
            case 60044:
            case 60049:
            case 60067:
            case 60072:
                spriteRevert.spriteName = "10204";
                break;
            default:
                spriteRevert.spriteName = "10655";
                break;
        }
    }

    public string Title
    {
        set
        {
            if (labelTitle != null)
            {
                labelTitle.text = value;
            }
        }
    }





    public string functionName = "OnSwitch";
    /// <summary>
    /// Shows one tab per entry using navipanes in order, so there must be at least as many panes as
    /// entries, and each pane needs a FunctionNotify. Checking a selected entry sends OnSwitch at
    /// once; isInst is set first so that call is recognised.
    /// </summary>
    public List<NaviPaneItem> NavipaneItems
    {
        set
        {
            hideNotify();
            isInst = true;
            List<NaviPaneItem> items = value;
            bool hasSelection = false;
            for (int i = 0, count = items.Count; i < count; i++)
            {
                NavipaneItem paneItem = navipanes[i];
                Utils.SetActive(paneItem.gameObject, true);
                paneItem.EventReceiver = gameObject;
                paneItem.EventFunctionName = functionName;
                NaviPaneItem itemData = items[i];
                paneItem.Name = itemData.Name;
                paneItem.Index = i;
                paneItem.check(itemData.Selection, true);
                if (itemData.Selection)
                {
                    hasSelection = true;
                }
                FunctionNotify fn = paneItem.GetComponent<FunctionNotify>();

                fn.FunctionId = (itemData.FunctionId);

            }
            // Without a preselected tab, the first tab is checked, except in scene 60019.
            if (sceneId != 60019 && !hasSelection)
                navipanes[0].check(true, true);
        }
    }

    void hideNotify()
    {
        // Hides every tab, skipping entries that are missing or destroyed.
        if (navipanes != null)
        {
            foreach (NavipaneItem navipane in navipanes)
            {
                if (navipane)
                {
                    Utils.SetActive(navipane.gameObject, false);
                }
            }
        }
    }

    void OnBack()
    {
        // After the parent goes back, scene viewer 60912 is reactivated if it exists.
        if (ParentViewer != null)
        {
            ParentViewer.OnBack();
            SceneViewer sv = SceneManager.Instance.getSceneViewer(60912);
            if (sv != null) Utils.SetActive(sv.gameObject, true);
        }
    }

    void OnRevert()
    {
        if (ParentViewer != null)
        {
            // With at least four children under UI Root, the parent goes back and the fourth child
            // is reactivated; otherwise the parent handles the revert.
            if (GameObject.Find("UI Root").transform.childCount >= 4)
            {
                ParentViewer.OnBack();
                if (GameObject.Find("UI Root").transform.GetChild(3).gameObject != null)
                {
                    GameObject.Find("UI Root").transform.GetChild(3).gameObject.SetActive(true);
                }
            }
            else
            {
                ParentViewer.OnRevert();
            }
        }
    }

    void OnHelp()
    {
        if (ParentViewer != null)
        {
            ParentViewer.OnHelp();
        }
    }

    /// <summary>
    /// Records the tab and notifies the parent by SendMessage with the index and the tab's function
    /// id. It then loads the tab's target scene when that id is 50000 or more and differs from this
    /// scene, e.g. 60004 from 60003; lower ids leave the switch to the parent.
    /// </summary>
    void OnSwitch(int index)
    {
        int switchId = SceneSwitchManager.instance.GetSceneItem(sceneId).NaviPaneItems[index].Switch;
        if (GameCache.SceneNavipaneIndexs.ContainsKey(sceneId))
        {
            GameCache.SceneNavipaneIndexs[sceneId] = (byte)index;
        }
        else
        {
            GameCache.SceneNavipaneIndexs.Add(sceneId, (byte)index);
        }

        NaviIndex = index;
        if (ParentViewer != null)
        {


            ParentViewer.gameObject.SendMessage(functionName, index, SendMessageOptions.DontRequireReceiver);
            int funcId = SceneSwitchManager.instance.GetSceneItem(sceneId).NaviPaneItems[index].FunctionId;
            ParentViewer.gameObject.SendMessage("OnSwitchByFunctionId", funcId, SendMessageOptions.DontRequireReceiver);
        }
        // The first switch after the tabs are built that points at this scene only clears isInst.
        if (isInst && switchId == sceneId)
        {
            isInst = false;
            return;
        }

        if (switchId >= 50000 && this.sceneId != switchId)
        {
            SceneManager.Instance.RemoveSceneId(this.sceneId);
            SceneManager.Instance.RemoveScene(this.sceneId);
            SceneManager.Instance.loadScene(switchId);
        }
    }
    public void UpdatePlayerProperty(Property p, object value)
    {
        if (labelFight_CapaCity != null && p == Property.fight_capacity)
        {

            int capCity = Convert.ToInt32(value);

            // Shows the value at once when immediate mode is on, on the first value, or when
            // capacity drops. Otherwise a rise keeps the old text and records the gain, e.g. 1000
            // to 1200 stores 200.
            if (IsImmediateFightCapaCity || fightCapaCity == 0 || capCity < fightCapaCity)
            {
                labelFight_CapaCity.text = Convert.ToString(value);
            }
            else
            {
                if (fightCapaCity != capCity)
                    HasChangeFightCapaCityNum = capCity - fightCapaCity;
            }

            // Always updated, so the next gain is measured from the latest value.
            fightCapaCity = capCity;
        }
    }

    /// <summary>
    /// Brings the label up to the stored capacity and clears the pending gain; does nothing if
    /// PlayerManager has no value.
    /// </summary>
    public void ImmediateFightCapaCity()
    {
        var data = PlayerManager.instance.GetProperty(Property.fight_capacity);
        if (data != null)
        {
            labelFight_CapaCity.text = Convert.ToString(data);
            fightCapaCity = Convert.ToInt32(data);
            HasChangeFightCapaCityNum = 0;
        }

    }

}

/*
 * Shows the details of one bag item and handles its action buttons. Assigning Response fills the
 * name, level, icon and frame, adds one cloned label per attribute, the price and the description
 * to the grid, and sets the buttons' captions and key events. Button presses reach OnItemOperation
 * with a key event; most cases send a package request through RequestFactory and then close the
 * viewer with OnBack. General must be set before the use and equip actions, which read its id and
 * soldier type.
 */
using System;
using com.think.data.cache.package;
using com.think.manager.dialog;
using com.think.messages;
using UnityEngine;

public class NewItemDetailViewer : SceneViewer
{
    public UILabel labelName;
    public UILabel labelIntensifyLevel;
    public UILabel labelLv;
    public UISlicedSprite spriteIcon;
    public UISlicedSprite icon_frame;
    public UILabel labelAttribute;
    public UIButtonEventScript[] buttons;
    public UIDraggablePanel dragPanel;
    public UIGrid grid;
    //温馨提示，木有可更换的装备
    private string switchItemTip = "木有可更换的装备";
    private BagResponse response;

    public GeneralResponse General { get; set; }

    public BagResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            Init();
        }
    }

    private void Init()
    {
        labelName.text = response.ItemDetail.GoodsName;
		labelName.color =  Color_.GetTraitColor(response.ItemDetail.Trait);
        labelIntensifyLevel.text = response.ItemDetail.IntensifyLvl;
        labelLv.text = "Lv." + response.ItemDetail.RequiredLevel;
        spriteIcon.spriteName = Convert.ToString(response.ItemDetail.IconID);
		icon_frame.gameObject.SetActive(response.ItemDetail.Icon_frame>0);
		
        if (response.ItemDetail.AttributeMap != null)
        {
            foreach (var i in response.ItemDetail.AttributeMap.Keys)
            {
                // Keys 16 and 17 are left out; every other key is shown as its name from
                // GameCache.PropertiesNameMapping, a colon and the value.
                if (i == 16 || i == 17)
                {
                    continue;
                }
                InstLabel(GameCache.PropertiesNameMapping[i] + ":" + response.ItemDetail.AttributeMap[i]);
            }
        }

        InstLabel("价格:" + response.ItemDetail.Price);
        var s = string.Empty;
        // Splitting on '#' and joining the parts removes the '#' characters, for example "a#b#c"
        // becomes "abc"; text without '#' is used as is.
        var ss = response.ItemDetail.Description.Split(new[] { '#' });
        if (ss.Length > 1)
        {
            foreach (var s1 in ss)
            {
                s += s1;
            }
        }
        else
            s = response.ItemDetail.Description;
        InstLabel(s);
        // labelAttribute is the template for the clones, so it is hidden once they exist, and
        // Reposition lays the clones out.
        Utils.SetActive(labelAttribute.gameObject, false);
        grid.Reposition();

        // Buttons are configured here for items with Type 0 or no owning general; otherwise they
        // keep their existing setup. Buttons 0 and 3 are hidden. Button 1 becomes equip (key 5)
        // for Type 1 or use (key 6) otherwise, and button 2 becomes sell (key 7), hidden when the
        // item cannot be sold to an NPC.
        if (response.Type == 0 || response.GeneralID == 0)
        {
            Utils.SetActive(buttons[0].gameObject, false);
            Utils.SetActive(buttons[3].gameObject, false);
            if (response.Type == 1)
            {
                buttons[1].labelButtonName.text = "装备";
                buttons[1].keyEvent = 5;
            }
            else
            {
                buttons[1].labelButtonName.text = "使用";
                buttons[1].keyEvent = 6;
            }
            buttons[2].labelButtonName.text = "卖出";
            buttons[2].keyEvent = 7;
            if (!response.ItemDetail.IsCanSellNpc)
            {
                Utils.SetActive(buttons[2].gameObject, false);
            }
        }
    }

    private void InstLabel(String text)
    {
        // Clones the labelAttribute template under the grid and writes the text into the first
        // UILabel found on the clone.
        var item = Utils.getInst(grid.gameObject, labelAttribute.gameObject, labelAttribute.transform);
        var label = item.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }

    /// <summary>
    /// Cases 2 and 3 return after loading another scene; every other key, including an unknown one,
    /// reaches the OnBack at the end.
    /// </summary>
    private void OnItemOperation(int keyEvent)
    {
        switch (keyEvent)
        {
            case 6:
                // Operation 6 needs General to be set, because it sends that general's id.
                RequestFactory.GetPackageOperation(6, General.General_id, response.InstanceID, response.Index);
                break;

            case 5:
                wear(response, General);
                break;

            case 7:
                // Selling sends 0 in place of a general id.
                RequestFactory.GetPackageOperation(7, 0, response.InstanceID, response.Index);
                break;

            case 1://切换装备;
                // Opens the package viewer on page 2 only when a Type 1 bag entry shares this
                // item's BodyPart; a null package counts as having none.
                var isType = false;
                if (PackageManager.instance.piPack != null)
                {
                    for (var i = 0; i < PackageManager.instance.piPack.Bags.Count; i++)
                    {
                        var bag = PackageManager.instance.piPack.Bags[i].Response;
                        if (bag.Type == 1 && bag.ItemDetail.BodyPart == response.ItemDetail.BodyPart)
                        {
                            isType = true;
                            break;
                        }
                    }
                }
                if (isType)
                {
                    var packageViewer = SceneManager.Instance.getSceneViewer<NewPackageViewer>(60007);
                    if (packageViewer != null)
                        packageViewer.OnOpenPackage(2);
                }
                else
                {
                    this.SceneManager.AddTips(switchItemTip);
                }
                break;
            case 2:
                OnBack();
                // Removes scene 60007 from the manager before loading the next scene; case 3 does
                // the same.
                SceneManager.Instance.RemoveSceneId(60007);
                SceneManager.Instance.RemoveScene(60007);
                SceneManager.Instance.loadScene(60020);

                return;
            case 3:
                OnBack();
                SceneManager.Instance.RemoveSceneId(60007);
                SceneManager.Instance.RemoveScene(60007);
                SceneManager.Instance.loadScene(60015);

                return;
            case 4:
                // Request 2 is sent only while the bag is below its unlocked limit. For example,
                // 30 entries with a limit of 30 shows the "背包已满" tip instead.
                var bagLenth = 0;
                if (PackageManager.instance.piPack != null)
                {
                    bagLenth = PackageManager.instance.piPack.Bags.Count;
                }
                if (bagLenth < PackageManager.PlayerBagUnLoackMaxNum)
                {
                    RequestFactory.GetPackageOperation(2, response.GeneralID, response.InstanceID, response.Index);
                }
                else
                {
                    SceneManager.Instance.AddTips("背包已满");
                }
                break;
        }
        OnBack();
    }

    /// <summary>
    /// 侠客穿戴装备
    /// </summary>
    /// <param name="item"></param>
    /// <param name="general"></param>
    private void wear(BagResponse item, GeneralResponse general)
    {
        // With requiedVocation set, RequiedVocation is a comma list parsed as bytes, and the item
        // passes only if one value equals the general's Soldiers_type. For example, "1,3" passes
        // type 3 but not type 2. Without the flag, the item always passes. On a mismatch a dialog
        // opens and no request is sent.
        var b = true;
        if (item.ItemDetail.__isset.requiedVocation)
        {
            string[] re_voc = item.ItemDetail.RequiedVocation.Split(',');
            var len = re_voc.Length;
            b = false;
            for (int i = 0; i < len; ++i)
            {
                var val = byte.Parse(re_voc[i]);
                if (val == general.Soldiers_type)
                {
                    b = true;
                    break;
                }
            }
        }
        if (b)
        {
            RequestFactory.GetPackageOperation(4, general.General_id, item.InstanceID, item.Index);
        }
        else
        {
            DialogManager.instance.OpenMessage("职业不符,请选择合适武器", null);
        }
    }
}

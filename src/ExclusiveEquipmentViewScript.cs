/*
 * Hosts three tabbed panels (exclusive equipment, a material package and a shop) under mAnchor.
 * Selecting a tab hides the other panels and sends that tab's request. Each property setter
 * creates its panel from a prefab on first use and forwards the data, and the first tab is
 * selected in _OnStart.
 */
using UnityEngine;
using com.think.messages;
using com.think.data.prefab;

public class ExclusiveEquipmentViewScript : SceneViewer
{
    private ExclusiveEquipment exclusiveEquipment;
    private StuffPackage stuffPackage;
    private SilverIngotShop silverIngotShop;
    /// <summary>
    /// Tab buttons, indexed from 0 to match CurrentIndex.
    /// </summary>
    public EEquipBtnItem[] mEEquipBtnItems;
    public GameObject mAnchor;


    int currentIndex;

    //--1
    public SpecialEquipmentPanelResponse EEquipmentResponse
    {
        set
        {
            // Unlike the other two setters, this one does not reactivate an existing panel;
            // OnExclusiveEquipment does that before sending its request.
            if (exclusiveEquipment == null)
            {
                Object exclusiveEquipment1Pre = PrefabComponentManager.instance.GetPrefabComponent(Param.ExclusiveEquipment1);
                GameObject exclusiveEquipment1GameObj = Utils.getInst(mAnchor, exclusiveEquipment1Pre);
                exclusiveEquipment = exclusiveEquipment1GameObj.GetComponent<ExclusiveEquipment>();
            }
            exclusiveEquipment.Response = value;
        }
    }

    //--3
    public PlayerDebrisBagResponse PDebrisBagResponse
    {
        set
        {
            if (stuffPackage == null)
            {
                Object stuffPackagePre = PrefabComponentManager.instance.GetPrefabComponent(Param.ExclusiveEquipment3);
                GameObject stuffPackageGameObj = Utils.getInst(mAnchor, stuffPackagePre);
                stuffPackage = stuffPackageGameObj.GetComponent<StuffPackage>();
            }
            else
            {
                stuffPackage.gameObject.SetActive(true);
            }
            stuffPackage.Response = value;
        }
    }

    //--4
    public PrivateListStoreResponse PStoreResponse
    {
        set
        {
            if (silverIngotShop == null)
            {
                Object silverIngotShopPre = PrefabComponentManager.instance.GetPrefabComponent(Param.ExclusiveEquipment4);
                GameObject silverIngotShopGameObj = Utils.getInst(mAnchor, silverIngotShopPre);
                silverIngotShop = silverIngotShopGameObj.GetComponent<SilverIngotShop>();
            }
            else
            {
                silverIngotShop.gameObject.SetActive(true);
            }
            silverIngotShop.Response = value;
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        // Opens the first tab at start, which requests the equipment panel for general 0.
        OnSelectView(1);
    }

    #region

    public int CurrentIndex
    {
        get
        {
            return currentIndex;
        }
        set
        {
            // Only a change moves the Selected flag from the old button to the new one; the index
            // must lie within mEEquipBtnItems.
            if (value != currentIndex)
            {
                mEEquipBtnItems[currentIndex].Selected = false;
                currentIndex = value;
                mEEquipBtnItems[currentIndex].Selected = true;
            }
        }
    }
    #endregion

    #region 按钮点击:Begin

    //选项按钮1
    private void OnSelectView(int index)
    {
        // Tabs are numbered from 1 here and from 0 in CurrentIndex; an index other than 1–3 sends
        // no request.
        CurrentIndex = index - 1;
        switch (index)
        {
            case 1:
                {
                    OnExclusiveEquipment();
                    break;
                }
            case 2:
                {
                    OnStuffPackage();
                    break;
                }
            case 3:
                {
                    OnSilverIngotShop();
                    break;
                }
           
            default:
                break;
        }
    }

    //--1
    private void OnExclusiveEquipment()
    {
        if (exclusiveEquipment != null)
        {
            exclusiveEquipment.gameObject.SetActive(true);
        }
        // Requests the general shown last again, or general 0 before the panel exists.
        RequestFactory.SendSpecialEquipmentRequest(0, exclusiveEquipment != null ? exclusiveEquipment.currentId : 0, 0);
        if (silverIngotShop)
        {
            silverIngotShop.gameObject.SetActive(false);
        }
        if (stuffPackage)
        {
            stuffPackage.gameObject.SetActive(false);
        }
    }

    //--2.2
    private void OnSilverIngotShop()
    {
        if (stuffPackage)
        {
            stuffPackage.gameObject.SetActive(false);
        }
        if (exclusiveEquipment)
        {
            exclusiveEquipment.gameObject.SetActive(false);
        }
        // Asks for the shop data; the PStoreResponse setter then creates or reactivates the shop
        // panel.
        RequestFactory.SendSyceeStoreRequest(0, 0);
    }

    //--2.1
    private void OnStuffPackage()
    {
        if (exclusiveEquipment)
        {
            exclusiveEquipment.gameObject.SetActive(false);
        }
        if (silverIngotShop)
        {
            silverIngotShop.gameObject.SetActive(false);
        }
        // Kind 3 with general 0 is the request used for the material package tab, whose data
        // reaches PDebrisBagResponse.
        RequestFactory.SendSpecialEquipmentRequest(3, 0, 0);
    }

    #endregion
}

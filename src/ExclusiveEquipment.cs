/*
 * Drives the panel for one general's exclusive equipment. A panel response builds the general list
 * once, caches itself against the selected general, and then picks one of three displays
 * (unsealing, upgrading or top level) from which of the current and next equipment details are
 * present. Each display fills the weapon name, image, attribute lines and up to four material
 * slots, and counts the player's stock from the debris bag carried in the same response. Every
 * refresh first clears the effects under m_TranFx and the click listeners on the material slots,
 * and the chosen display then adds new ones. Picking another general either reuses the cached
 * response or sends a panel request, while the cast/upgrade action sends a request and sets
 * isClick, which together with state decides whether an effect plays on the next refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using com.think.messages;
using com.think;
using com.think.data.prefab;
using Object = UnityEngine.Object;
using Debug = System.Diagnostics.Debug;
using System.Text.RegularExpressions;

public class ExclusiveEquipment : SceneViewer
{
    public UITexture mTexWeapon;
    public UILabel[] mLblmaterials;//材料
    public UILabel[] mLblmaterialNeeds;//需要材料
    /// <summary>
    /// Indexed 0–3 like the material labels; the displays reach each slot through the element's
    /// parent object, which is shown, hidden, positioned and made clickable.
    /// </summary>
    public UITexture[] mSprmaterials;
    public UITexture[] mSprfrags;
    public UISprite[] mSprStars;
    public UILabel mLblCurrentWeaponName;
    public UILabel mLblNextWeaponName;
    public UILabel[] mLblCurrentAttributes;
    public UILabel[] mLblNextAttributes;
    public UILabel mLblMoney;
    public UILabel mLblBtn;
    public UIButtonEventScript mBtnCastOrUpdate;
    public UIGrid grid;
    public GameObject m_Anchor;

    public Transform m_TranFx;
    /// <summary>
    /// Effect prefabs: index 0 is spawned for the unsealed display, index 1 after an unseal action,
    /// and EfficiencyId + 1 for equipment with a positive EfficiencyId, so a value of 2 uses index
    /// 3.
    /// </summary>
    public GameObject[] mObjFxs;
    public GameObject mObjAttriNext;

    /// <summary>
    /// Last general shown; set from each response and on selection, and read by the view script to
    /// request the same general again when the tab reopens.
    /// </summary>
    [HideInInspector]
    public int currentId;
    /// <summary>
    /// Set when the cast/upgrade request is sent; cleared on general selection or when the unseal
    /// effect plays.
    /// </summary>
    public bool isClick;
    /// <summary>
    /// Set by the unsealed and upgrade displays; the top-level display leaves it unchanged, and
    /// SetInfoUpdate reads the old value before overwriting it.
    /// </summary>
    int state;//0装备 1 强化
    /// <summary>
    /// Replaced on every response; stock counts read from it are 0 while it is null.
    /// </summary>
    public List<DebrisBagResponse> playerDebrisBagList;
    #region Response
    SpecialEquipmentDetailResponse currentSpecialEquipmentDetailResponse;
    SpecialEquipmentDetailResponse nextSpecialEquipmentDetailResponse;
    SpecialEquipmentPanelResponse response;
    #endregion end Response

    public SpecialEquipmentPanelResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // The cache is emptied on every assignment, so it holds at most the general of the
            // latest response; on the first assignment generalList is still null and nothing is
            // cached.
            genralDic.Clear();
            currentId = value.General_id;
            playerDebrisBagList = response.PlayerDebrisBag;
            if (generalList != null)
            {
                for (int i = 0, max = generalList.Count; i < max; i++)
                {
                    if (generalList[i].General_id == value.General_id)
                    {
                        if (genralDic.ContainsKey(generalList[i])==false)
                        {
                            genralDic.Add(generalList[i], response);
                        }
                        break;
                    }
                }
            }

            // Effects and slot listeners from the previous display are removed before the new
            // display adds its own.
            ClearFx();
            ClearEvent();
            // The general list is built only from the first response that carries one; later lists
            // are ignored. response must already be set here because the list items read its
            // General_id to tick their checkbox.
            if (response.GeneralList != null && generalList == null)
            {
                GeneralList = response.GeneralList;
            }
            // Only next means the equipment is not made yet, both means it can be upgraded, only
            // current means it is at the top; if both are null nothing is redrawn.
            if (response.CurrentSpecialEquipmentDetailResponse == null && response.NextSpecialEquipmentDetailResponse != null)
            {
                //发光
                nextSpecialEquipmentDetailResponse = response.NextSpecialEquipmentDetailResponse;
                SetInfoUnCompound();
            }
            else if (response.NextSpecialEquipmentDetailResponse != null && response.CurrentSpecialEquipmentDetailResponse != null)
            {
                currentSpecialEquipmentDetailResponse = response.CurrentSpecialEquipmentDetailResponse;
                nextSpecialEquipmentDetailResponse = response.NextSpecialEquipmentDetailResponse;
                SetInfoUpdate();
            }
            else if (response.CurrentSpecialEquipmentDetailResponse != null && response.NextSpecialEquipmentDetailResponse == null)
            {
                currentSpecialEquipmentDetailResponse = response.CurrentSpecialEquipmentDetailResponse;
                SetInfoMost();
            }
        }
    }
    List<GeneralResponse> generalList;
    private List<GeneralResponse> GeneralList
    {
        // Instantiates one list item per general from a prefab chosen by General_type, sends its
        // activation to OnActivateGeneral on this object, and groups the checkboxes under this
        // transform as a radio set.
        set
        {
            generalList = value;
            foreach (GeneralResponse generalResponse in value)
            {
                Object prefab = PrefabComponentManager.instance.GetPrefabComponent(Param.GENERAL_LIST_ITEM_TRAIT1 + generalResponse.General_type);
                GameObject generalListItem = Utils.getInst(grid.gameObject, prefab);
                GeneralListItemViewScript script = generalListItem.GetComponent<GeneralListItemViewScript>();
                script.SkipDragSelf = true;
                script.Response = generalResponse;
                script.EventReceiver = gameObject;
                script.FunctionName = @"OnActivateGeneral";
                UICheckbox checkbox = generalListItem.GetComponentInChildren<UICheckbox>();
                checkbox.eventReceiver = generalListItem;
                // Only the item for the response's general starts ticked.
                checkbox.isChecked = response.General_id == generalResponse.General_id ? true : false;
                checkbox.radioButtonRoot = gameObject.transform;
            }
            grid.Reposition();
        }
        get
        {
            return generalList;
        }
    }

    //显示未合成,  替换提示
    void SetInfoUnCompound()
    {
        // Unsealed display: the weapon colour is dimmed, the next equipment's attributes fill the
        // next column, the same lines with their numbers zeroed fill the current column, and a
        // single material slot is shown.
        mObjAttriNext.SetActive(true);
        state = 0;
        mLblBtn.text = "解封";
        mTexWeapon.color = MyTool.GetColor(215, 215, 215, 215);
        List<string> list = SetDesc(nextSpecialEquipmentDetailResponse, mLblNextAttributes);
        int count = list.Count > mLblCurrentAttributes.Length ? mLblCurrentAttributes.Length : list.Count;//要匹配的数量
        // Every run of digits in each line becomes 0, e.g. "闪避 : [ffffff]15[-]" turns into "闪避 :
        // [ffffff]0[-]"; the white tag from SetDesc has no digits, so only the value changes.
        for (int i = 0; i < count; i++)
        {
            mLblCurrentAttributes[i].gameObject.SetActive(true);
            mLblCurrentAttributes[i].text = Regex.Replace(list[i], @"\d+", "0");//去掉数字
        }

        for (int i = count; i < 4; i++)
        {
            mLblCurrentAttributes[i].gameObject.SetActive(false);
        }

        // Spawns the first effect under m_TranFx, after ClearFx in the Response setter has removed
        // any earlier one.
        Utils.getInst(m_TranFx.gameObject, mObjFxs[0]);
        mLblCurrentWeaponName.text = mLblNextWeaponName.text = nextSpecialEquipmentDetailResponse.Name;
        mLblCurrentWeaponName.color = mLblNextWeaponName.color = Color.white;
        mLblMoney.text = "元宝 : " + nextSpecialEquipmentDetailResponse.ConsumeNum;
        // Only the first key of MadeId is used, so a single material is shown; the dictionary must
        // not be empty.
        List<int> keys = new List<int>(nextSpecialEquipmentDetailResponse.MadeId.Keys);


        mSprmaterials[0].material = Utils.GetMaterial("UI/" + nextSpecialEquipmentDetailResponse.MadeId[keys[0]].Icon_id);
        mLblmaterials[0].text = GetGetDebrisNum(nextSpecialEquipmentDetailResponse.MadeId[keys[0]].Debris_id).ToString();
        mLblmaterialNeeds[0].text = nextSpecialEquipmentDetailResponse.MadeNum.ToString();
        OnTip(mSprfrags[0].transform.parent.gameObject, nextSpecialEquipmentDetailResponse.MadeId[keys[0]]);
        // The button is enabled with sprite "10095" only when stock covers MadeNum, e.g. 30 owned
        // against 30 needed; 29 owned leaves it disabled with "10100" and a red count.
        if (GetGetDebrisNum(nextSpecialEquipmentDetailResponse.MadeId[keys[0]].Debris_id) >= nextSpecialEquipmentDetailResponse.MadeNum)
        {
            mLblmaterials[0].color = Color.green;
            mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>().spriteName = "10095";
            mBtnCastOrUpdate.collider.enabled = true;
        }
        else
        {
            mLblmaterials[0].color = Color.red;
            mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>().spriteName = "10100";
            mBtnCastOrUpdate.collider.enabled = false;
        }
        mTexWeapon.material = Utils.GetMaterial("UI/" + nextSpecialEquipmentDetailResponse.ImageId);
        // The fragment marker of slot 0 is hidden, ControlMaterilPos activates and centres that
        // one slot, and slots 1–3 are hidden below.
        mSprfrags[0].gameObject.SetActive(false);

        List<GameObject> list1 = new List<GameObject>();
        list1.Add(mSprfrags[0].transform.parent.gameObject);
        ControlMaterilPos(list1);

        mSprfrags[1].transform.parent.gameObject.SetActive(false);
        mSprfrags[2].transform.parent.gameObject.SetActive(false);
        mSprfrags[3].transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Upgrade display: current attributes in white and next ones in green, names coloured by
    /// EfficiencyId, a copper cost and up to four material slots. index counts slots with a
    /// positive Num and showCount counts those the stock covers, so the button is enabled only when
    /// every shown material is sufficient.
    /// </summary>
    void SetInfoUpdate()
    {
        
        // state still holds the previous display here, so an action sent from the unsealed display
        // plays effect 1 once on the refresh that follows; state is updated only afterwards.
        if (isClick && state == 0)
        {
           Utils.getInst(m_TranFx.gameObject, mObjFxs[1]);
           isClick = false; 
        }
        mObjAttriNext.SetActive(true);

        int index = 0;
        int showCount = 0;
        state = 1;
        if (currentSpecialEquipmentDetailResponse.EfficiencyId > 0)
        {
            // EfficiencyId selects effect EfficiencyId + 1, leaving indices 0 and 1 to the unseal
            // effects.
            Utils.getInst(m_TranFx.gameObject, mObjFxs[currentSpecialEquipmentDetailResponse.EfficiencyId + 1]);
        }
        mTexWeapon.color = Color.white;
        mLblBtn.text = "强化";
        SetDesc(currentSpecialEquipmentDetailResponse, mLblCurrentAttributes);
        SetDesc(nextSpecialEquipmentDetailResponse, mLblNextAttributes, 2);
        mTexWeapon.material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.ImageId);
        if (currentSpecialEquipmentDetailResponse.EfficiencyId > 0)
        {
            // colorStr is indexed by EfficiencyId - 1, and 0 falls back to the last entry; e.g.
            // EfficiencyId 2 uses "[50f8ff]{0}[-]" around the name.
            mLblCurrentWeaponName.text = string.Format(colorStr[currentSpecialEquipmentDetailResponse.EfficiencyId - 1], currentSpecialEquipmentDetailResponse.Name);
        }
        else
        {
            mLblCurrentWeaponName.text = string.Format(colorStr[3], currentSpecialEquipmentDetailResponse.Name);
        }

        if (nextSpecialEquipmentDetailResponse.EfficiencyId > 0)
        {
            mLblNextWeaponName.text = string.Format(colorStr[nextSpecialEquipmentDetailResponse.EfficiencyId - 1], nextSpecialEquipmentDetailResponse.Name);
        }
        else
        {
            mLblNextWeaponName.text = string.Format(colorStr[3], nextSpecialEquipmentDetailResponse.Name);
        }

        mLblMoney.text = "铜钱 : " + currentSpecialEquipmentDetailResponse.MaterialConsumeNum;
        List<GameObject> list = new List<GameObject>();
        // The four slots repeat the same steps with their own Num and MaterialId dictionary: hide
        // the slot when Num is 0 or less; otherwise show the first material's icon, stock and
        // need, colour the stock green when sufficient, and show the fragment marker when the
        // material's Type is not 0.
        if (currentSpecialEquipmentDetailResponse.Num1 > 0)
        {
            index++;
            mSprmaterials[0].transform.parent.gameObject.SetActive(true);
            List<int> keys = new List<int>(currentSpecialEquipmentDetailResponse.MaterialId_1.Keys);
            mSprmaterials[0].material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.MaterialId_1[keys[0]].Icon_id);
            mLblmaterials[0].text = GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_1[keys[0]].Debris_id).ToString();
            mLblmaterialNeeds[0].text = currentSpecialEquipmentDetailResponse.Num1.ToString();
            if (GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_1[keys[0]].Debris_id) >= currentSpecialEquipmentDetailResponse.Num1)
            {
                mLblmaterials[0].color = Color.green;
                showCount++;
            }
            else
            {
                mLblmaterials[0].color = Color.red;
            }
            mSprfrags[0].gameObject.SetActive(!(currentSpecialEquipmentDetailResponse.MaterialId_1[keys[0]].Type == 0));
            list.Add(mSprmaterials[0].transform.parent.gameObject);
            // OnTip makes the slot clickable so it opens a tip for this material.
            OnTip(mSprmaterials[0].transform.parent.gameObject, currentSpecialEquipmentDetailResponse.MaterialId_1[keys[0]]);
        }
        else
        {
            mSprmaterials[0].transform.parent.gameObject.SetActive(false);
        }

        if (currentSpecialEquipmentDetailResponse.Num2 > 0)
        {
            index++;
            mSprmaterials[1].transform.parent.gameObject.SetActive(true);
            List<int> keys = new List<int>(currentSpecialEquipmentDetailResponse.MaterialId_2.Keys);
            mSprmaterials[1].material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.MaterialId_2[keys[0]].Icon_id);
            mLblmaterials[1].text = GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_2[keys[0]].Debris_id).ToString();
            mLblmaterialNeeds[1].text = currentSpecialEquipmentDetailResponse.Num2.ToString();
            if (GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_2[keys[0]].Debris_id) >= currentSpecialEquipmentDetailResponse.Num2)
            {
                mLblmaterials[1].color = Color.green;
                showCount++;
            }
            else
            {
                mLblmaterials[1].color = Color.red;
            }
            mSprfrags[1].gameObject.SetActive(!(currentSpecialEquipmentDetailResponse.MaterialId_2[keys[0]].Type == 0));
            list.Add(mSprmaterials[1].transform.parent.gameObject);
            OnTip(mSprmaterials[1].transform.parent.gameObject, currentSpecialEquipmentDetailResponse.MaterialId_2[keys[0]]);
        }
        else
        {
            mSprmaterials[1].transform.parent.gameObject.SetActive(false);
        }

        if (currentSpecialEquipmentDetailResponse.Num3 > 0)
        {
            index++;
            mSprmaterials[2].transform.parent.gameObject.SetActive(true);
            List<int> keys = new List<int>(currentSpecialEquipmentDetailResponse.MaterialId_3.Keys);
            mSprmaterials[2].material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.MaterialId_3[keys[0]].Icon_id);
            mLblmaterials[2].text = GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_3[keys[0]].Debris_id).ToString();
            mLblmaterialNeeds[2].text = currentSpecialEquipmentDetailResponse.Num3.ToString();
            if (GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_3[keys[0]].Debris_id) >= currentSpecialEquipmentDetailResponse.Num3)
            {
                mLblmaterials[2].color = Color.green;
                showCount++;
            }
            else
            {
                mLblmaterials[2].color = Color.red;
            }
            mSprfrags[2].gameObject.SetActive(!(currentSpecialEquipmentDetailResponse.MaterialId_3[keys[0]].Type == 0));
            list.Add(mSprmaterials[2].transform.parent.gameObject);
            OnTip(mSprmaterials[2].transform.parent.gameObject, currentSpecialEquipmentDetailResponse.MaterialId_3[keys[0]]);
        }
        else
        {
            mSprmaterials[2].transform.parent.gameObject.SetActive(false);
        }

        if (currentSpecialEquipmentDetailResponse.Num4 > 0)
        {
            index++;
            mSprmaterials[3].transform.parent.gameObject.SetActive(true);
            List<int> keys = new List<int>(currentSpecialEquipmentDetailResponse.MaterialId_4.Keys);
            mSprmaterials[3].material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.MaterialId_4[keys[0]].Icon_id);
            mLblmaterials[3].text = GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_4[keys[0]].Debris_id).ToString();
            mLblmaterialNeeds[3].text = currentSpecialEquipmentDetailResponse.Num4.ToString();
            if (GetGetDebrisNum(currentSpecialEquipmentDetailResponse.MaterialId_4[keys[0]].Debris_id) >= currentSpecialEquipmentDetailResponse.Num4)
            {
                mLblmaterials[3].color = Color.green;
                showCount++;
            }
            else
            {
                mLblmaterials[3].color = Color.red;
            }
            mSprfrags[3].gameObject.SetActive(!(currentSpecialEquipmentDetailResponse.MaterialId_4[keys[0]].Type == 0));
            list.Add(mSprmaterials[3].transform.parent.gameObject);
            OnTip(mSprmaterials[3].transform.parent.gameObject, currentSpecialEquipmentDetailResponse.MaterialId_4[keys[0]]);
        }
        else
        {
            mSprmaterials[3].transform.parent.gameObject.SetActive(false);
        }
        // Without a button sprite the method returns before setting the button and before
        // positioning the slots, so the visible slots keep their previous positions.
        if (mBtnCastOrUpdate.gameObject == null || mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>() == null)
        {
            return;
        }
        // Example: Num1 = 5 and Num3 = 2 give index 2; with enough of both, showCount is 2 and the
        // button is enabled; with one short, it stays disabled.
        if (index == showCount)
        {
            mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>().spriteName = "10095";
            mBtnCastOrUpdate.collider.enabled = true;
        }
        else
        {
            mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>().spriteName = "10100";
            mBtnCastOrUpdate.collider.enabled = false;
        }
        ControlMaterilPos(list);
    }

    void SetInfoMost()
    {
        // Top-level display: no next column or cost, the button label is set and the button
        // disabled, and all four material slots are hidden through the labels' parents.
        mObjAttriNext.SetActive(false);
        if (currentSpecialEquipmentDetailResponse.EfficiencyId > 0)
        {
            mLblCurrentWeaponName.text = string.Format(colorStr[currentSpecialEquipmentDetailResponse.EfficiencyId - 1], currentSpecialEquipmentDetailResponse.Name);
            Utils.getInst(m_TranFx.gameObject, mObjFxs[currentSpecialEquipmentDetailResponse.EfficiencyId + 1]);
        }
        else
        {
            mLblCurrentWeaponName.text = string.Format(colorStr[3], currentSpecialEquipmentDetailResponse.Name);
        }
        SetDesc(currentSpecialEquipmentDetailResponse, mLblCurrentAttributes);
        mLblMoney.text = string.Empty;
        mLblBtn.text = "已顶级";

        mBtnCastOrUpdate.gameObject.GetComponentInChildren<UISprite>().spriteName = "10100";
        mBtnCastOrUpdate.collider.enabled = false;
        mTexWeapon.material = Utils.GetMaterial("UI/" + currentSpecialEquipmentDetailResponse.ImageId);
        for (int i = 0; i < 4; i++)
        {
            GameObject go = mLblmaterials[i].transform.parent.gameObject;
            go.SetActive(false);
        }
    }


    List<string> SetDesc(SpecialEquipmentDetailResponse respon, UILabel[] labels, int state = 1)
    {
        // Builds one line per positive stat in a fixed order and fills labels from the start, up
        // to the shorter of the list and the label array. It hides the remaining labels up to
        // index 3 and returns the full list even when it has more lines than there are labels.
        List<string> list = new List<string>();
        string strAttri = "{0} : [ffffff]{1}[-]";
        // A state above 1 marks the next column, whose values are wrapped in green markup instead
        // of white.
        if (state > 1)
        {
            strAttri = "{0} : [7CFC00]{1}[-]";
        }

        if (respon.PhysicsDefense > 0)
        {
            list.Add(string.Format(strAttri, @"普通防御", respon.PhysicsDefense));
        }
        if (respon.SkillDefense > 0)
        {
            list.Add(string.Format(strAttri, @"战法防御", respon.SkillDefense));
        }
        if (respon.MagicDefense > 0)
        {
            list.Add(string.Format(strAttri, @"策略防御", respon.MagicDefense));
        }
        if (respon.PhysicsAttack > 0)
        {
            list.Add(string.Format(strAttri, @"普通攻击", respon.PhysicsAttack));
        }
        if (respon.SkillAttack > 0)
        {
            list.Add(string.Format(strAttri, @"战法攻击", respon.SkillAttack));
        }
        if (respon.MagicAttack > 0)
        {
            list.Add(string.Format(strAttri, @"策略攻击", respon.MagicAttack));
        }
        if (respon.AddHp > 0)
        {
            list.Add(string.Format(strAttri, @"兵力", respon.AddHp));
        }
        if (respon.EviteRate > 0)
        {
            list.Add(string.Format(strAttri, @"闪避", respon.EviteRate));
        }
        if (respon.CriticalHitRate > 0)
        {
            list.Add(string.Format(strAttri, @"暴击", respon.CriticalHitRate));
        }
        if (respon.TurnBackRate > 0)
        {
            list.Add(string.Format(strAttri, @"格挡", respon.TurnBackRate));
        }
        if (respon.HitRate > 0)
        {
            list.Add(string.Format(strAttri, @"命中", respon.HitRate));
        }
        if (respon.TenacityRate > 0)
        {
            list.Add(string.Format(strAttri, @"韧性", respon.TenacityRate));
        }

        if (respon.DestroyRate > 0)
        {
            list.Add(string.Format(strAttri, @"破击", respon.DestroyRate));
        }
        if (respon.Power > 0)
        {
            list.Add(string.Format(strAttri, @"武力", respon.Power));
        }
        if (respon.Skill > 0)
        {
            list.Add(string.Format(strAttri, @"战法", respon.Skill));
        }
        if (respon.Magic > 0)
        {
            list.Add(string.Format(strAttri, @"智谋", respon.Magic));
        }

        if (respon.AddDander > 0)
        {
            list.Add(string.Format(strAttri, @"怒气", respon.AddDander));
        }

        int count = list.Count > labels.Length ? labels.Length : list.Count;
        for (int i = 0; i < count; i++)
        {
            labels[i].gameObject.SetActive(true);
            labels[i].text = list[i];
            labels[i].color = MyTool.GetColor(255, 208, 137, 255);
            // Reads the value between the colour tag and [-]; for "暴击 : [ffffff]1[-]" group 2 is
            // "1".
            Match mactch = Regex.Match(list[i], @"(\[.+\])(\d+)(\[-\])", RegexOptions.IgnoreCase);
            if (int.Parse(mactch.Groups[2].Value) == 1)//为1时变灰
            {
                // The tag and value are replaced with 0, so that line becomes "暴击 : 0" in grey.
                labels[i].text = Regex.Replace(labels[i].text, @"\[.+\].+\[-\]", "0");
                labels[i].color = Color.gray;
            }

        }
        for (int i = count; i < 4; i++)
        {
            labels[i].gameObject.SetActive(false);
        }
        return list;
    }


    /// <summary>
    /// 激活通用卡牌
    /// </summary>
    /// <param name="general"></param>
    void OnActivateGeneral(GeneralResponse general)
    {

        SpecialEquipmentPanelResponse respone;
        // The cached response is reused only when the clicked item is the general cached from the
        // last response. Any other general is fetched with a kind-0 panel request, and the panel
        // redraws once that response is assigned.
        if (genralDic.TryGetValue(general, out respone))
        {
            Response = respone;
        }
        else
        {
            RequestFactory.SendSpecialEquipmentRequest(0, general.General_id, 0);
        }
        // currentId changes at once, before any response for the new general is assigned.
        currentId = general.General_id;
        // Clearing isClick keeps the unseal effect from playing when switching generals.
        isClick = false;

       

    }

    /// <summary>
    /// Keyed by entries of generalList, not by id, so lookups match only the objects passed back
    /// from those list items.
    /// </summary>
    Dictionary<GeneralResponse, SpecialEquipmentPanelResponse> genralDic = new Dictionary<GeneralResponse, SpecialEquipmentPanelResponse>();


    /// <summary>
    /// NGUI colour markup for names, indexed by EfficiencyId - 1 for values 1 to 4; entry 3 is also
    /// used for 0.
    /// </summary>
    private string[] colorStr = new string[] { @"[ffffff]{0}[-]", @"[50f8ff]{0}[-]", @"[ff00ff]{0}[-]", @"[ffff00]{0}[-]" };

    /// <summary>
    /// Activates the given slots and spaces them 120 units apart, centred on x = 170. num is the
    /// middle index: the count is halved with integer division, then 0.5 is subtracted for even
    /// counts. Three slots give num 1 and x = 50, 170, 290; four give num 1.5 and x = -10, 110,
    /// 230, 350.
    /// </summary>
    private void ControlMaterilPos(List<GameObject> list)
    {
        int nowCount = list.Count;
        int distance = 120;
        float num = nowCount / 2;
        if (nowCount % 2 == 0)
        {
            num -= 0.5f;
        }

        for (int i = 0; i < nowCount; i++)
        {
            GameObject go = list[i];
            go.SetActive(true);
            go.transform.SetLocalPositionX((i - num) * distance + 170);
        }
    }

    void SendToCompoundOrUpdate()
    {
        // Sends kind 1 while SpecialEquipmentId is 0 and kind 2 otherwise, for the current
        // response's general; isClick lets the next refresh play the unseal effect.
        RequestFactory.SendSpecialEquipmentRequest(response.SpecialEquipmentId == 0 ? (byte)1 : (byte)2, Response.General_id, 0);
        isClick = true;
    }
    #region Data
    /// <summary>
    /// 通过数据库ID获取素材
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    DebrisBagResponse GetDebrisById(int id)
    {
        if (playerDebrisBagList == null)
        {
            return null;
        }
        // Returns the first entry with a matching Debris_id, or null when there is none.
        return playerDebrisBagList.Find(o => o.Debris_id == id);
    }

    /// <summary>
    /// 获取数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int GetGetDebrisNum(int id)
    {
        // A missing bag or an unknown debris counts as 0 owned.
        DebrisBagResponse debrisBagResponse = GetDebrisById(id);
        if (debrisBagResponse != null)
            return debrisBagResponse.Amount;
        return 0;
    }
    #endregion end Data

    void ClearFx()
    {
        // Children are collected before any are destroyed so that removal does not shift the
        // indices being read; DestroyImmediate removes them at once, before the new effect is
        // spawned under the same transform.
        if (m_TranFx.childCount > 0)
        {
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < m_TranFx.childCount; i++)
            {
                list.Add(m_TranFx.GetChild(i).gameObject);
            }
            list.ForEach(o =>
                {
                    GameObject.DestroyImmediate(o);
                });
            list.Clear();
            list = null;
        }
    }


    #region Event

    void OnTip(GameObject o, DebrisDetailResponse response)
    {
        // Adds a collider so the slot receives clicks and sets onClick, replacing a previous
        // handler on the same listener. The lambda captures the parameter response, which hides
        // the field of the same name, and loads the Tip scene with it.
        NGUITools.AddWidgetCollider(o);
        UIEventListener.Get(o).onClick = (x) =>
        {
            Tip tip = SceneManager.Instance.loadScene<Tip>(60634);
            tip.MDebrisDetailResponse = response;
        };
    }

    void ClearEvent()
    {
        // Removes the listener from each material slot's parent so that a slot hidden in the new
        // display keeps no handler for an old material.
        for (int i = 0; i < mSprmaterials.Length; i++)
        {
            UIEventListener uiEnventListener = mSprmaterials[i].transform.parent.gameObject.GetComponent<UIEventListener>();
            if (uiEnventListener)
            {
                GameObject.DestroyImmediate(uiEnventListener);
            }
        }
    }

    #endregion
}

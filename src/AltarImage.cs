/*
 * Shows the adviser's portrait, name and ability bonus, and plays upgrade effects when a new altar
 * response is assigned. The Response setter either spawns the effects at once or runs the
 * UpdateAltarEffect coroutine. Init then refreshes the labels and forwards the response through
 * altarDelegate. It also swaps the persistent efficiency effect when Efficiency_id changes.
 */
using UnityEngine;
using System.Collections;

public delegate void UpdateAltarDelegate(com.think.messages.ArmyUnitsResponse response);
public class AltarImage : MonoBehaviour
{
    public UISprite spriteImage;
    public UILabel labelName;
    public UILabel labelAttribute;
    public UpdateAltarDelegate altarDelegate;
    private GameObject objEffect;
    public Transform tranUpgradeEffect;
    private bool isInit = false;
    private com.think.messages.ArmyUnitsResponse response;
    private int lastEfficiency_id = 0;
    private string sAttribyte = "军师能力提升&%";
    private string effectPath = "skill/";
    public com.think.messages.ArmyUnitsResponse Response
    {
        get { return response; }
        set
        {
            if (response != null)
            {
                // isInit becomes false, forcing the immediate-effect branch, when the new response
                // keeps the same Efficiency_id and the previous response had a nonzero
                // Upgrade_status; on the very first assignment response is null and the initial
                // false value applies.
                isInit = !(response.Efficiency_id == value.Efficiency_id && response.Upgrade_status != 0);
            }
            response = value;
            if (!isInit)
            {
                isInit = true;
                if (response.Upgrade_status != 0)
                {
                    
                        // 0-无变化 1-武将升级 2-武将升阶
                    Object effectObj = Resources.Load(effectPath + (response.Upgrade_status == 1 ? (int)EffectId.effectId_adviser_levelup : (int)EffectId.effectId_adviser_gradeup));
                    if (effectObj != null)
                    {
                        Utils.getInst(tranUpgradeEffect.gameObject, effectObj);
                    }
                    if (response.Upgrade_status == 2)
                    {
                        effectObj = Resources.Load("skill/70041");
                        Utils.getInst(spriteImage.transform.parent.gameObject, effectObj);
                    }
                    
                }
                Init();
            }
            else
            {
                // StartCoroutine runs the coroutine up to its first yield, so effects are spawned
                // before Init and the tween group starts 0.5 s later; when the status is 0 the
                // tween starts at once, before Init.
                StartCoroutine(UpdateAltarEffect());
                UpdateAltarEffect();
                Init();
            }
        }
    }

    IEnumerator UpdateAltarEffect()
    {
        if (response.Upgrade_status != 0)
        {
            Object effectObj = Resources.Load(effectPath + (response.Upgrade_status == 1 ? (int)EffectId.effectId_adviser_levelup : (int)EffectId.effectId_adviser_gradeup));
            if (effectObj != null)
            {
                Utils.getInst(tranUpgradeEffect.gameObject, effectObj);
            }
            if (response.Upgrade_status == 2)
            {
                effectObj = Resources.Load("skill/70041");
                Utils.getInst(spriteImage.transform.parent.gameObject, effectObj);
            }

            yield return new WaitForSeconds(0.5f);
        }

        ActiveTweenGroup ac = spriteImage.GetComponent<ActiveTweenGroup>();
        if (ac != null)
        {
            ac.OnStart();
        }
        yield return 0;
    }

    /// <summary>
    /// 设置军师的主要信息
    /// </summary>
    private void Init()
    {
        labelName.text = response.Name;
        labelAttribute.text = Utils.replace(sAttribyte, "&", response.Att_range.ToString());
        spriteImage.spriteName = response.Image_id.ToString();
        altarDelegate(response);
        // Only a changed Efficiency_id rebuilds the effect; since lastEfficiency_id starts at 0,
        // an Efficiency_id of 0 never loads one.
        if (response.Efficiency_id != lastEfficiency_id)
        {
            if (objEffect != null)
            {
                // The previous efficiency effect is deactivated and destroyed before the new one
                // is loaded.
                Utils.SetActive(objEffect, false);
                Destroy(objEffect);
                objEffect = null;
            }

            lastEfficiency_id = response.Efficiency_id;
            Object obj = Resources.Load(effectPath + lastEfficiency_id);
            if (obj != null)
            {
                objEffect = Utils.getInst(spriteImage.transform.parent.gameObject, obj);
            }
        }
    }
}

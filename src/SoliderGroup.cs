/*
 * One fighting group in battle. Assigning Information rebuilds its soldier figures from
 * soliderConfig, and every animation call sends the named state to those figures. Attack and harm
 * actions clear an over flag, play their clip and set the flag again after frameRandom × duration
 * seconds by Invoke. The end of an attack also returns a moved group to CachePosition and reports
 * Fight_End to FightQueue.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.manager.solider;
using com.think.messages;

/// <summary>
/// 战斗中的一队士兵（一个武将）：进场、攻击、受伤、阵亡。
/// </summary>
public class SoliderGroup : MonoBehaviour
{
    public const string SOLIDER_ITEM_PATH = "Prefabs/component/fight/SigleSoliderItem";

    /// <summary>
    /// 士兵身上的界面（名字、怒气等）。
    /// </summary>
    public GameObject soliderUI;
    public bool isEnemy;
    /// <summary>
    /// The frame count of an action; multiplied by duration it gives the action's length, for
    /// example 6 × 0.1 = 0.6 s.
    /// </summary>
    public int frameRandom = 6;
    /// <summary>
    /// 每帧的时间（秒）。
    /// </summary>
    public float duration = 0.1f;

    private FightFriendDataResponse information;
    private bool hideUI;
    private List<SigleSoliderItem> soliders = new List<SigleSoliderItem>();

    public FightView FightQueue { get; set; }
    public byte GroupIndex { get; set; }
    public bool IsLeader { get; set; }
    public SoliderItem soliderConfig { get; set; }
    public Vector3 CachePosition { get; set; }
    public Transform beAttackPosition { get; set; }
    public Transform moveStartPosition { get; set; }
    public Transform moveEndPosition { get; set; }
    public Vector3 MoveTargetPosition { get; set; }
    public bool IsNeedMove { get; set; }
    public bool UseSkill { get; set; }
    public string SkillName { get; set; }
    public int AttackEffect { get; set; }
    public int AngerValue { get; set; }
    public List<int> BufferIdList { get; set; }

    /// <summary>
    /// Both flags start true, so a new group counts as idle before any action.
    /// </summary>
    private bool isFightActionOver = true;
    private bool isHarmActionOver = true;
    private HarmTargetResponse harm;

    public bool IsFightActionOver
    {
        get { return isFightActionOver; }
    }

    public bool IsHarmActionOver
    {
        get { return isHarmActionOver; }
    }

    public bool hideSoliderUI
    {
        get { return hideUI; }
        set
        {
            hideUI = value;
            // The UI is active exactly when hideSoliderUI is false.
            Utils.SetActive(soliderUI, !value);
        }
    }

    /// <summary>
    /// 武将的战斗数据：按兵种加载士兵。
    /// </summary>
    public FightFriendDataResponse Information
    {
        get { return information; }
        set
        {
            information = value;
            // Old figures are destroyed first, so reassigning never stacks figures. The figure
            // comes from soliderConfig.Image, not from the assigned data, and without
            // soliderConfig the group stays empty.
            DelAllSoliders();
            if (soliderConfig != null)
            {
                soliders.Add(loadSoliderItem(transform, soliderConfig.Image, isEnemy));
            }
        }
    }

    /// <summary>
    /// 受到伤害：播放受伤动作。
    /// </summary>
    public HarmTargetResponse Harm
    {
        set
        {
            harm = value;
            // The flag clears before the clip plays, and EndHarm sets it back after frameRandom ×
            // duration seconds.
            isHarmActionOver = false;
            PlayState("Harm");
            Invoke("EndHarm", frameRandom * duration);
        }
    }

    /// <summary>
    /// 近战兵种移到目标前攻击，军师不移动。
    /// </summary>
    public bool isMoveToAttack()
    {
        // GroupIndex 0 to 20 moves to attack; 21 and above stays in place.
        return GroupIndex < 21;
    }

    public void SetFightAction(FightAction action)
    {
        if (action == FightAction.Fight)
        {
            isFightActionOver = false;
            if (IsNeedMove)
            {
                // Jumps to the target before playing; EndFight later restores CachePosition.
                transform.localPosition = MoveTargetPosition;
            }
            PlayState(UseSkill ? "Skill" : "Attack");
            Invoke("EndFight", frameRandom * duration);
        }
        else
        {
            // Other actions play the clip named after the enum member, so FightAction.Init plays
            // Init.
            PlayState(action.ToString());
        }
    }

    /// <summary>
    /// 进场移动结束。
    /// </summary>
    private void EndEnterIn()
    {
        SetFightAction(FightAction.Init);
    }

    private void EndFight()
    {
        if (IsNeedMove)
        {
            transform.localPosition = CachePosition;
            IsNeedMove = false;
        }
        isFightActionOver = true;
        if (FightQueue != null && information != null)
        {
            // Reports the end with the frame count and with whether FightQueue judges this group's
            // role to be the attacker.
            FightQueue.CallbackActionFrame(FightAction.Fight_End, frameRandom, FightQueue.isAttacker(information.Role_instance_id));
        }
    }

    private void EndHarm()
    {
        isHarmActionOver = true;
    }

    /// <summary>
    /// 跳过技能动画时，延时播放攻击者的技能动作。
    /// </summary>
    public void beginAttackerSkill(float delay)
    {
        // Neither delayed play changes the over flags.
        Invoke("PlaySkill", delay);
    }

    /// <summary>
    /// 跳过技能动画时，延时播放目标的受伤动作。
    /// </summary>
    public void beginTargetSkill(float delay)
    {
        Invoke("PlayHarm", delay);
    }

    private void PlaySkill()
    {
        PlayState("Skill");
    }

    private void PlayHarm()
    {
        PlayState("Harm");
    }

    /// <summary>
    /// 阵亡。
    /// </summary>
    public void killSelf()
    {
        PlayState("Dead");
        Utils.SetActive(gameObject, false);
    }

    /// <summary>
    /// 去掉身上的状态（buff）。
    /// </summary>
    public void releaseBuffer()
    {
        // This clears the list by setting it to null, so readers must handle a null BufferIdList.
        BufferIdList = null;
    }

    public void DelAllSoliders()
    {
        foreach (SigleSoliderItem item in soliders)
        {
            // Null checks skip figures already destroyed elsewhere, since Unity's overloaded null
            // treats them as null.
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        soliders.Clear();
    }

    private void PlayState(string state)
    {
        foreach (SigleSoliderItem item in soliders)
        {
            if (item != null)
            {
                // setState is always called with true here, so this only starts clips.
                item.setState(state, true);
            }
        }
    }

    /// <summary>
    /// 在parent下加载一个士兵形象（image为兵种图片）。
    /// </summary>
    public static SigleSoliderItem loadSoliderItem(Transform parent, string image, bool isEnemy)
    {
        GameObject go = Utils.getInst(parent.gameObject, Resources.Load(SOLIDER_ITEM_PATH));
        // Enemies get a front_ prefix and allies back_, followed by the image; for example, image
        // 101 on an enemy gives front_101.
        go.name = (isEnemy ? "front_" : "back_") + image;
        return go.GetComponent<SigleSoliderItem>();
    }
}

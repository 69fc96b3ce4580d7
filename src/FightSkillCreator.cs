/*
 * Spawns fight effects from prefab config ids and places them on soldier groups or formation
 * anchors. Every effect goes through createEffect, which loads the configured resource. When
 * FightQueue.speedRate is not 1, createEffect also multiplies the effect's destroy, skill and
 * tween timings by that rate, so FightQueue must be set before any effect is created. CreateSK
 * uses those timings to start the attacker's and targets' skill phases. CreateBuff sends a message
 * to a receiver once its effect's destroy time has passed.
 */
using System.Collections;
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 战斗特效：蓄气、技能和助阵特效（FightView.skillCreator）。
/// </summary>
public class FightSkillCreator : MonoBehaviour
{
    public FightView FightQueue { get; set; }

    public GameObject createXiQiS(SoliderGroup attacker)
    {
        // Picks effect 90002 for an enemy group and 90001 otherwise, then attaches it to the
        // attacker with zero offset, no rotation and unit scale.
        int id = attacker.isEnemy ? 90002 : 90001;
        GameObject obj = createEffect(id);
        obj.transform.parent = attacker.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    public GameObject CreateSK(FightActionResponse action, SoliderGroup attacker, SoliderGroup target, SoliderGroup[] harmTargets, Transform[] mTransEnemy, Transform[] mTransMe)
    {
        int id = action.SkillID;
        // An own-side target uses the config id 10000 above the skill id, so skill 2001 becomes
        // 12001. Enemy targets use the skill id unchanged.
        if (!target.isEnemy)
        {
            id = action.SkillID + 10000;
        }

        PrefabComponentManager.ComponentConfigItem item = PrefabComponentManager.instance.GetPrefabComponentConfig(id);
        // The anchor array is chosen by the target's side. When Keep is 1, the array needs at
        // least five entries.
        Transform[] trans = target.isEnemy ? mTransEnemy : mTransMe;
        Transform mTrans = target.transform;
        // Keep picks the anchor. 1 uses slot 4. 3 maps each block of three group indexes to one
        // slot, so GroupIndex 5 gives 3*(5/3)+1 = 4. 4 uses GroupIndex % 3, so 5 gives 2. Any
        // other value keeps the target's own transform.
        switch (item.Keep)
        {
            case 1:
                mTrans = trans[4];
                break;
            case 3:
                mTrans = trans[3 * (target.GroupIndex / 3) + 1];
                break;
            case 4:
                mTrans = trans[target.GroupIndex % 3];
                break;
        }

        GameObject obj = createEffect(id);
        // The effect becomes a sibling of the anchor at the anchor's local position, not its
        // child, so it does not follow later moves of the anchor itself.
        obj.transform.parent = mTrans.parent;
        obj.transform.localPosition = mTrans.localPosition;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        // Both timings default to 0.5 seconds when the effect root has no SM_destroyThisTimedC. A
        // root component, when present, has already been scaled by createEffect.
        float skillTime = 0.5f, destroyTime = 0.5f;
        SM_destroyThisTimedC destructor = obj.GetComponent<SM_destroyThisTimedC>();
        if (destructor != null)
        {
            skillTime = destructor.skillTime;
            destroyTime = destructor.destroyTime;
        }
        // attacker may be null, and null entries in harmTargets are skipped. The attacker gets
        // skillTime, while each hit group gets destroyTime.
        if (attacker != null)
        {
            attacker.beginAttackerSkill(skillTime);
        }
        if (harmTargets != null)
        {
            foreach (SoliderGroup s in harmTargets)
            {
                if (s != null)
                {
                    s.beginTargetSkill(destroyTime);
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// 助阵特效：特效放完后向 receiver 发 callWhenFinished。
    /// </summary>
    public GameObject CreateBuff(SoliderGroup target, int skillId, GameObject receiver, string callWhenFinished)
    {
        GameObject obj = createEffect(skillId);
        obj.transform.parent = target.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        float destroyTime = 0.5f;
        SM_destroyThisTimedC destructor = obj.GetComponent<SM_destroyThisTimedC>();
        if (destructor != null)
        {
            destroyTime = destructor.destroyTime;
        }
        // The callback waits for the effect's destroy time (0.5 seconds by default), so it fires
        // when the effect is due to end.
        StartCoroutine(callBack(receiver, callWhenFinished, destroyTime));
        return obj;
    }

    /// <summary>
    /// The coroutine runs on this component, so it stops if this GameObject is deactivated or
    /// destroyed before the wait ends. A receiver destroyed in the meantime compares equal to null
    /// and gets no message.
    /// </summary>
    private IEnumerator callBack(GameObject receiver, string functionName, float time)
    {
        yield return new WaitForSeconds(time);
        if (receiver != null)
        {
            receiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
        }
    }

    private GameObject createEffect(int id)
    {
        PrefabComponentManager.ComponentConfigItem item = PrefabComponentManager.instance.GetPrefabComponentConfig(id);
        GameObject obj = Instantiate(Resources.Load(item.Path)) as GameObject;
        // speedRate acts as a time multiplier. At 0.5, a 2-second destroyTime becomes 1 second and
        // tweens run twice as fast. At exactly 1, nothing is touched.
        if (FightQueue.speedRate != 1f)
        {
            // Only the first SM_destroyThisTimedC found is scaled, checking the root before its
            // children, whereas every UITweener in the hierarchy is scaled.
            SM_destroyThisTimedC destructor = obj.GetComponentInChildren<SM_destroyThisTimedC>();
            if (destructor != null)
            {
                destructor.destroyTime *= FightQueue.speedRate;
                destructor.skillTime *= FightQueue.speedRate;
            }
            UITweener[] tweeners = obj.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < tweeners.Length; i++)
            {
                tweeners[i].delay *= FightQueue.speedRate;
                tweeners[i].duration *= FightQueue.speedRate;
            }
        }
        return obj;
    }
}

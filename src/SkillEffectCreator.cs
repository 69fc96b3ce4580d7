/*
 * Spawns skill visual effects from prefab configs that PrefabComponentManager looks up by id and
 * Resources.Load loads. createXiQiS attaches one effect to the attacker itself. CreateSK chooses
 * an anchor from the config's Keep mode, places the effect there, and tells the attacker and each
 * harm target how long the skill and its effect last. Both methods scale the effect's timings by
 * FightQueue.speedRate when it is not 1, so FightQueue must be assigned first.
 */
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

public class SkillEffectCreator : MonoBehaviour
{
	public FightQueueScript FightQueue { get; set; }

	public GameObject createXiQiS(FightSoliderScript attacker)
    {
		// Enemy attackers and own attackers use different config ids.
		int id = attacker.isEnemy ? 90002 : 90001;//写死的值
        PrefabComponentManager.ComponentConfigItem item = PrefabComponentManager.instance.GetPrefabComponentConfig(id);
        GameObject obj = Instantiate(Resources.Load(item.Path)) as GameObject;
        
        if (FightQueue.speedRate != 1f)
        {
            setSpeedRate(obj, FightQueue.speedRate);
        }
		// Parenting to the attacker with identity local values makes the effect follow the
		// attacker.
		obj.transform.parent = attacker.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		return obj;
	}

    public GameObject CreateSK(FightActionResponse action, FightSoliderScript attacker, FightSoliderScript target, FightSoliderScript[] harmTargets, Transform[] mTransEnemy, Transform[] mTransMe)
    {
        int id = action.SkillID;
        // Targets on the player's own side use a config id 10000 higher, e.g. SkillID 123 becomes
        // 10123, so each side has its own prefab.
        if (!target.isEnemy)
        {
            id = action.SkillID + 10000;
        }

        Logger.Log("skillId=" + action.SkillID + "/" + id + "/" + Utils.getCurrentTime());

        PrefabComponentManager.ComponentConfigItem _item = PrefabComponentManager.instance.GetPrefabComponentConfig(id);
        byte keep = _item.Keep;
        Transform mTrans = target.transform;

        // Keep 1 uses slot 4 of the target side's array, and 2 uses the target itself. 3 uses the
        // middle slot of the target's group of three, e.g. GroupIndex 5 gives 3*(5/3)+1 = 4. 4
        // uses slot GroupIndex % 3, e.g. 5 gives 2. Any other value keeps target.transform.
        switch (keep)
        {
            case 1:
                Transform[] _temp = target.isEnemy ? mTransEnemy : mTransMe;
                mTrans = _temp[4];
                break;
            case 2:
                mTrans = target.transform;
                break;
            case 3:
                int _groupIndex = 3 * (target.GroupIndex / 3) + 1;
                mTrans = target.isEnemy ? mTransEnemy[_groupIndex] : mTransMe[_groupIndex];
                break;
            case 4:
                int _180Idx = target.GroupIndex % 3;
                mTrans = target.isEnemy ? mTransEnemy[_180Idx] : mTransMe[_180Idx];
                break;
            default:
                break;
        }

        GameObject obj = Instantiate(Resources.Load(_item.Path)) as GameObject;
        if (FightQueue.speedRate != 1f)
        {
            setSpeedRate(obj, FightQueue.speedRate);
        }
        // The effect goes under the anchor's parent at the anchor's local position, so it is not
        // parented to the anchor itself.
        obj.transform.parent = mTrans.parent;
        obj.transform.localPosition = mTrans.localPosition;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        // The timings are read only from the root's SM_destroyThisTimedC, after setSpeedRate has
        // scaled them. When the root has none, both stay 0.5 seconds.
        float skillTime = 0.5f, destructTime = 0.5f;
        SM_destroyThisTimedC _destructor = obj.GetComponent<SM_destroyThisTimedC>();
        if (_destructor != null)
        {
            skillTime = _destructor.skillTime;
            destructTime = _destructor.destroyTime;
        }
        if (attacker != null)
        {
            attacker.beginAttackerSkill(skillTime);
        }
        if (harmTargets != null)
        {
            foreach (FightSoliderScript s in harmTargets)
            {
                if (s != null)
                {
                    s.beginTargetSkill(destructTime);
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// Multiplies every duration by speedRate, e.g. 0.5 turns a 2 second destroyTime into 1. It
    /// covers the first SM_destroyThisTimedC found, the energies of legacy ParticleEmitters, the
    /// delays and durations of UITweeners, and the start lifetimes of ParticleSystems.
    /// </summary>
    private void setSpeedRate(GameObject o, float speedRate)
    {
        SM_destroyThisTimedC _destructor = o.GetComponentInChildren<SM_destroyThisTimedC>();
        if (_destructor != null)
        {
            _destructor.destroyTime *= speedRate;
            _destructor.skillTime *= speedRate;
        }

        ParticleEmitter[] _emitters = o.GetComponentsInChildren<ParticleEmitter>();
        if (_emitters != null)
        {
            for (int i = 0, imax = _emitters.Length; i < imax; i++)
            {
                _emitters[i].minEnergy *= speedRate;
                _emitters[i].maxEnergy *= speedRate;
            }
        }

        UITweener[] _tweeners = o.GetComponentsInChildren<UITweener>();
        if (_tweeners != null)
        {
            for (int i = 0, imax = _tweeners.Length; i < imax; i++)
            {
                _tweeners[i].delay *= speedRate;
                _tweeners[i].duration *= speedRate;
            }
        }

        ParticleSystem[] _systems = o.GetComponentsInChildren<ParticleSystem>();
        if (_systems != null)
        {
            for (int i = 0, imax = _systems.Length; i < imax; i++)
            {
                _systems[i].startLifetime *= speedRate;
            }
        }
    }
}

/*
 * Holds a soldier group's side flag and group index, plus hooks that receive attacker and target
 * skill timings.
 */
using UnityEngine;

/// <summary>
/// 旧战斗界面（FightQueueScript）的一队士兵，只由 SkillEffectCreator 使用；该界面不再加载，无动作可放。
/// </summary>
public class FightSoliderScript : MonoBehaviour
{
    public bool isEnemy;
    public int GroupIndex;

    public void beginAttackerSkill(float skillTime)
    {
    }

    public void beginTargetSkill(float destroyTime)
    {
    }
}

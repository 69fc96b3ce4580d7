/*
 * An adviser skill banner; OnStart sets both sprites by id and restarts every child tweener.
 */
using System;
using UnityEngine;

/// <summary>
/// 军师技能宣言：军师头像和技能名。
/// </summary>
public class SkillDeclaration : MonoBehaviour
{
    public UISprite spriteAdviser;
    public UISprite spriteSkill;

    /// <summary>
    /// 动画的速度倍率（时间乘以它）。
    /// </summary>
    public float fasterRate = 1f;

    public void OnStart(int image, int skillImage)
    {
        spriteAdviser.spriteName = Convert.ToString(image);
        spriteSkill.spriteName = Convert.ToString(skillImage);
        UITweener[] tweeners = GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; i++)
        {
            // The duration is multiplied in place, so repeated calls compound: a rate of 0.5 turns
            // 1 s into 0.5 s, and into 0.25 s on the next call.
            tweeners[i].duration *= fasterRate;
            tweeners[i].Reset();
            tweeners[i].Play(true);
        }
    }
}

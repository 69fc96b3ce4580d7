/// <summary>
/// 特效编号（Resources "skill/编号"）。
/// </summary>
public enum EffectId
{
    effectId_adviser_levelup = 70040,
    effectId_adviser_gradeup = 70042
}

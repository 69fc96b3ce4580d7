/*
 * Named fight action stages, numbered from 0 in the order declared: Init is 0 and ZhuZhan is 11.
 */
namespace com.think.manager.solider
{
    public enum FightAction
    {
        Init,
        Attacker_Enter,
        Attacker_Begin,
        Attacker_Doing,
        Target_Begin,
        Target_Doing,
        Target_End,
        Wait,
        Move,
        Fight,
        Fight_End,
        ZhuZhan
    }
}

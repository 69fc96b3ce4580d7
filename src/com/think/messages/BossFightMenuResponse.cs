/*
 * Message type with a BossName, an Icon, MaxHp and Hp, an Effect number and Player_hp, all
 * unvalidated.
 */
namespace com.think.messages
{
    public class BossFightMenuResponse : MessageBase
    {
        public string BossName { get; set; }
        public int Icon { get; set; }
        public int MaxHp { get; set; }
        public int Hp { get; set; }
        public int Effect { get; set; }
        public int Player_hp { get; set; }
    }
}

/*
 * Player summary with ids, level, VIP level, gold, clan, fighting capacity and map id. Name and
 * UserName, and likewise Lvl and PlayerLevel, are separate fields that the class never keeps in
 * step, so setting one leaves the other null or 0.
 */
namespace com.think.messages
{
    public class PlayerInfoResponse : MessageBase
    {
        public int Icon { get; set; }
        public int Lvl { get; set; }
        public string Name { get; set; }
        public string Official { get; set; }
        public int Ranking_id { get; set; }
        public int User_id { get; set; }
        public int Account_id { get; set; }
        public string UserName { get; set; }
        public int PlayerLevel { get; set; }
        public int VipLvl { get; set; }
        public int Gold { get; set; }
        public int Clan { get; set; }
        public int Fighting_capacity { get; set; }
        public int Map_id { get; set; }
    }
}

/*
 * Message with fields 1 to 4: Id, User_name, User_level and Star_lvl. A null User_name is omitted.
 */
namespace com.think.messages
{
    public class FightStrategyResponse : MessageBase
    {
        public int Id { get; set; }
        public string User_name { get; set; }
        public int User_level { get; set; }
        public int Star_lvl { get; set; }
    }
}

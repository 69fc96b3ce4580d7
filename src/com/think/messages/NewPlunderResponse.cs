/*
 * Plunder reply giving a user name together with a map id and level.
 */
namespace com.think.messages
{
    public class NewPlunderResponse : MessageBase
    {
        public int MapId { get; set; }
        public string User_name { get; set; }
        public int Level { get; set; }
    }
}

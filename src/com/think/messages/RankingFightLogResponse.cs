/*
 * Ranking fight log entry with a fight id, a target name, an int Type and a success flag.
 */
namespace com.think.messages
{
    public class RankingFightLogResponse : MessageBase
    {
        public int Fight_id { get; set; }
        public bool IsSuccess { get; set; }
        public string Target_name { get; set; }
        public int Type { get; set; }
    }
}

/*
 * One ranked player row with ranking, score, name and WheelNum; User_id is a long here rather than
 * an int.
 */
namespace com.think.messages
{
    public class NewCrossWeedOutScoreRankPlayerResponse : MessageBase
    {
        public int Ranking { get; set; }
        public int Score { get; set; }
        public long User_id { get; set; }
        public string UserName { get; set; }
        public int WheelNum { get; set; }
    }
}

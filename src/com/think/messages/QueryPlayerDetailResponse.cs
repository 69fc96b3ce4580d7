/*
 * Detail reply holding a user name and a level.
 */
namespace com.think.messages
{
    public class QueryPlayerDetailResponse : MessageBase
    {
        public string User_name { get; set; }
        public int Level { get; set; }
    }
}

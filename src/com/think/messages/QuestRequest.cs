/*
 * Quest request with Type and QuestType bytes and a quest id.
 */
namespace com.think.messages
{
    public class QuestRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte QuestType { get; set; }
        public int QuestID { get; set; }
    }
}

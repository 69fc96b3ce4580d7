/*
 * Quest notice with an id, name and icon, an int state and a byte quest type.
 */
namespace com.think.messages
{
    public class QuestNotifyResponse : MessageBase
    {
        public int QuestIcon { get; set; }
        public int QuestID { get; set; }
        public string QuestName { get; set; }
        public int QuestState { get; set; }
        public byte QuestType { get; set; }
    }
}

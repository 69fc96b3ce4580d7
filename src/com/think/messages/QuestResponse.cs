/*
 * One quest entry with an id, a byte type, an int state, a name and a QuestTarget string.
 */
namespace com.think.messages
{
    public class QuestResponse : MessageBase
    {
        public int QuestID { get; set; }
        public byte QuestType { get; set; }
        public int QuestState { get; set; }
        public string QuestName { get; set; }
        public string QuestTarget { get; set; }
    }
}

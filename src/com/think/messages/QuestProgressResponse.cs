/*
 * Progress update pairing a quest id with an int state.
 */
namespace com.think.messages
{
    public class QuestProgressResponse : MessageBase
    {
        public int QuestID { get; set; }
        public int QuestState { get; set; }
    }
}

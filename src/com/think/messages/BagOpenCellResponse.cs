/*
 * Message type carrying only an integer Index value.
 */
namespace com.think.messages
{
    public class BagOpenCellResponse : MessageBase
    {
        public int Index { get; set; }
    }
}

/*
 * Message type carrying only an integer ConstructType.
 */
namespace com.think.messages
{
    public class ConstructResponse : MessageBase
    {
        public int ConstructType { get; set; }
    }
}

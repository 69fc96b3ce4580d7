/*
 * Message type carrying a Type byte and an integer Army_adviser_id.
 */
namespace com.think.messages
{
    public class ArmyAdviserRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Army_adviser_id { get; set; }
    }
}

/*
 * Message carrying an int Consume_type and an int InstanceID.
 */
namespace com.think.messages
{
    public class StoreResponse : MessageBase
    {
        public int Consume_type { get; set; }
        public int InstanceID { get; set; }
    }
}

/*
 * Message with a single own int property, List_type.
 */
namespace com.think.messages
{
    public class StoreListResponse : MessageBase
    {
        public int List_type { get; set; }
    }
}

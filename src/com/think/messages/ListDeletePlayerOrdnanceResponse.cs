/*
 * Message with a single I32 field, ContainerType, at wire id 1.
 */
namespace com.think.messages
{
    public class ListDeletePlayerOrdnanceResponse : MessageBase
    {
        public int ContainerType { get; set; }
    }
}

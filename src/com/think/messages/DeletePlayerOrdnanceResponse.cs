/*
 * Message type carrying only an integer ContainerType.
 */
namespace com.think.messages
{
    public class DeletePlayerOrdnanceResponse : MessageBase
    {
        public int ContainerType { get; set; }
    }
}

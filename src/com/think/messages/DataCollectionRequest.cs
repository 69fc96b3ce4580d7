/*
 * Empty message type; it declares no payload fields.
 */
namespace com.think.messages
{
    public class DataCollectionRequest : MessageBase
    {
    }
}

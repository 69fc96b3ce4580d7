/*
 * Message type adding no members to what MessageBase declares.
 */
namespace com.think.messages
{
    public class OrdnanceBusinessmanResponse : MessageBase
    {
    }
}

/*
 * Empty message type; it adds nothing to MessageBase.
 */
namespace com.think.messages
{
    public class ConscriptResponse : MessageBase
    {
    }
}

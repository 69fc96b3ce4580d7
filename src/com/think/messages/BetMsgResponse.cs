/*
 * Empty message type with no members beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class BetMsgResponse : MessageBase
    {
    }
}

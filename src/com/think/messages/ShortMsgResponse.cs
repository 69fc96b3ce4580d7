/*
 * Reply type declaring no members beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class ShortMsgResponse : MessageBase
    {
    }
}

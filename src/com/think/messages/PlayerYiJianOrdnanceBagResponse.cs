/*
 * Message type that declares no members of its own.
 */
namespace com.think.messages
{
    public class PlayerYiJianOrdnanceBagResponse : MessageBase
    {
    }
}

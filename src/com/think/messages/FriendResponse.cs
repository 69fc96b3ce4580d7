/*
 * Message with no properties: written as an empty struct, and every incoming field is skipped.
 */
namespace com.think.messages
{
    public class FriendResponse : MessageBase
    {
    }
}

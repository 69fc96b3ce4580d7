/*
 * Empty message type defining no members of its own.
 */
namespace com.think.messages
{
    public class ErrorResponse : MessageBase
    {
    }
}

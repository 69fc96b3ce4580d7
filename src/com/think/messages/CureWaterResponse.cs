/*
 * Empty message type declaring no members of its own.
 */
namespace com.think.messages
{
    public class CureWaterResponse : MessageBase
    {
    }
}

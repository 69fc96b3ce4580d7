/*
 * Empty message type; it adds no members to MessageBase.
 */
namespace com.think.messages
{
    public class DungeonFightResponse : MessageBase
    {
    }
}

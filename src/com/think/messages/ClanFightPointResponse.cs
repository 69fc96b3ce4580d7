/*
 * Empty message type declaring no members beyond MessageBase.
 */
namespace com.think.messages
{
    public class ClanFightPointResponse : MessageBase
    {
    }
}

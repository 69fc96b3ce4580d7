/*
 * Empty message type declaring nothing beyond MessageBase.
 */
namespace com.think.messages
{
    public class ClanResponse : MessageBase
    {
    }
}

/*
 * Empty message type declaring nothing beyond MessageBase.
 */
namespace com.think.messages
{
    public class ClanKnowledgeRDResponse : MessageBase
    {
    }
}

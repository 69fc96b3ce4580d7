/*
 * Empty message type declaring no fields or properties.
 */
namespace com.think.messages
{
    public class ClanKnowledgeUpgradeResponse : MessageBase
    {
    }
}

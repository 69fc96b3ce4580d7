/*
 * Upgrade reply adding nothing to what MessageBase declares.
 */
namespace com.think.messages
{
    public class PlayerKnowledgeUpgradeResponse : MessageBase
    {
    }
}

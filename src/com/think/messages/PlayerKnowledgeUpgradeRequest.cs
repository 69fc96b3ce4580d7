/*
 * Upgrade request naming one entry by its int Id.
 */
namespace com.think.messages
{
    public class PlayerKnowledgeUpgradeRequest : MessageBase
    {
        public int Id { get; set; }
    }
}

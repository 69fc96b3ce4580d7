/*
 * Reply type that has no members of its own.
 */
namespace com.think.messages
{
    public class PlayerKnowledgeResponse : MessageBase
    {
    }
}

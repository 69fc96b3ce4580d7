/*
 * Reply type with no members beyond those that MessageBase provides.
 */
namespace com.think.messages
{
    public class PlayerClanKnowledgeResponse : MessageBase
    {
    }
}

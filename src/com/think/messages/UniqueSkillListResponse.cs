/*
 * Message that declares no members beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class UniqueSkillListResponse : MessageBase
    {
    }
}

/*
 * Message with two byte properties, Type and Skill_group_id, each 0 to 255.
 */
namespace com.think.messages
{
    public class UniqueSkillRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte Skill_group_id { get; set; }
    }
}

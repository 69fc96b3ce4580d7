/*
 * Message type holding a single integer MaxHp, with no range checks.
 */
namespace com.think.messages
{
    public class AdvPropResponse : MessageBase
    {
        public int MaxHp { get; set; }
    }
}

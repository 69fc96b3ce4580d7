/*
 * Message type carrying one integer, Boss_hp, with no bounds checks.
 */
namespace com.think.messages
{
    public class BossFightResponse : MessageBase
    {
        public int Boss_hp { get; set; }
    }
}

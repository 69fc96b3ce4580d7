/*
 * Message type holding three integers: Power, Skill and Magic.
 */
namespace com.think.messages
{
    public class BasePropResponse : MessageBase
    {
        public int Power { get; set; }
        public int Skill { get; set; }
        public int Magic { get; set; }
    }
}

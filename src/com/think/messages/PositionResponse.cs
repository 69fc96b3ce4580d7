/*
 * One position entry with an index, owner id, name, level, a Signal string and an IsSelf flag.
 */
namespace com.think.messages
{
    public class PositionResponse : MessageBase
    {
        public int Index { get; set; }
        public bool IsSelf { get; set; }
        public int Lvl { get; set; }
        public string Name { get; set; }
        public int OwnerId { get; set; }
        public string Signal { get; set; }
    }
}

/*
 * One CaoDian entry with an Is_light flag, a byte Site, a Name and a Number.
 */
namespace com.think.messages
{
    public class PlayerTrainCaoDianResponse : MessageBase
    {
        public bool Is_light { get; set; }
        public byte Site { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
    }
}

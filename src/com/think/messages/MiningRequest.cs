/*
 * Request with the bytes Type and Win as fields 1 and 2, then Id.
 */
namespace com.think.messages
{
    public class MiningRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte Win { get; set; }
        public int Id { get; set; }
    }
}

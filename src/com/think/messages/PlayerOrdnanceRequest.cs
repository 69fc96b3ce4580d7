/*
 * Ordnance request with byte Type, OrdnanceBusinessman, Index and ContainerType fields, int ids,
 * and an AutomaticSynthesis flag; each byte field spans 0 to 255.
 */
namespace com.think.messages
{
    public class PlayerOrdnanceRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte OrdnanceBusinessman { get; set; }
        public int InstanceId { get; set; }
        public byte Index { get; set; }
        public int OrdnanceId { get; set; }
        public bool AutomaticSynthesis { get; set; }
        public byte ContainerType { get; set; }
        public int GeneralId { get; set; }
    }
}

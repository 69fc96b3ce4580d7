/*
 * Request with Type as byte field 1 and five I32 fields numbered 2 to 6.
 */
namespace com.think.messages
{
    public class LivingStoneRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Kind { get; set; }
        public int Id { get; set; }
        public int General_id { get; set; }
        public int Stone_id { get; set; }
        public int Pos { get; set; }
    }
}

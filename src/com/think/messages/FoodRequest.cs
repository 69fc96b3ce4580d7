/*
 * Request with Type as byte field 1 and Number as field 2.
 */
namespace com.think.messages
{
    public class FoodRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Number { get; set; }
    }
}

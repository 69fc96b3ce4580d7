/*
 * Message type with integer Role_instance_id and Icon plus short Category and Image values.
 */
namespace com.think.messages
{
    public class FightFriendDataResponse : MessageBase
    {
        public int Role_instance_id { get; set; }
        public int Icon { get; set; }
        public short Category { get; set; }
        public short Image { get; set; }
    }
}

/*
 * Message carrying SeatId as field 1 and IsPoint as field 2.
 */
namespace com.think.messages
{
    public class FightSeatResponse : MessageBase
    {
        public int SeatId { get; set; }
        public bool IsPoint { get; set; }
    }
}

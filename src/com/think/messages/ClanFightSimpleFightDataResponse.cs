/*
 * Message type wrapping one nested FightSeatResponse in FightSeat.
 */
namespace com.think.messages
{
    public class ClanFightSimpleFightDataResponse : MessageBase
    {
        public FightSeatResponse FightSeat { get; set; }
    }
}

/*
 * Message type carrying only an integer RespType.
 */
namespace com.think.messages
{
    public class BloodyBattleResponse : MessageBase
    {
        public int RespType { get; set; }
    }
}

/*
 * Empty message, used as the list element type in KingsFightResponse.
 */
namespace com.think.messages
{
    public class KingsFightLogResponse : MessageBase
    {
    }
}

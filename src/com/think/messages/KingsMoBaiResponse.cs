/*
 * Empty message, nested as field 5 of KingsFightResponse.
 */
namespace com.think.messages
{
    public class KingsMoBaiResponse : MessageBase
    {
    }
}

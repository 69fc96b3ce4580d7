/*
 * Empty message: written as a struct containing only the stop marker.
 */
namespace com.think.messages
{
    public class KingsFightTableResponse : MessageBase
    {
    }
}

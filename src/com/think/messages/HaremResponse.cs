/*
 * Empty message: writes only the stop marker and skips any input.
 */
namespace com.think.messages
{
    public class HaremResponse : MessageBase
    {
    }
}

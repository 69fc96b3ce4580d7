/*
 * Empty message: written as a struct holding only the stop marker.
 */
namespace com.think.messages
{
    public class GVGFightResponse : MessageBase
    {
    }
}

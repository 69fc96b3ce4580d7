/*
 * Empty message; serializes as a struct with only the stop marker.
 */
namespace com.think.messages
{
    public class InvestitureResponse : MessageBase
    {
    }
}

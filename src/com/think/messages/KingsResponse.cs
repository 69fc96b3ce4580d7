/*
 * Empty message; every incoming field is skipped when it is read.
 */
namespace com.think.messages
{
    public class KingsResponse : MessageBase
    {
    }
}

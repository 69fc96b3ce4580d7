/*
 * Reply type declaring no members beyond its MessageBase base.
 */
namespace com.think.messages
{
    public class PickPeachResponse : MessageBase
    {
    }
}

/*
 * Empty message with no wire fields; incoming fields are skipped.
 */
namespace com.think.messages
{
    public class GVGObjectResponse : MessageBase
    {
    }
}

/*
 * Empty message; any field received for it is skipped on read.
 */
namespace com.think.messages
{
    public class GVGActionResponse : MessageBase
    {
    }
}

/*
 * Empty message: no fields are written, and incoming ones are skipped.
 */
namespace com.think.messages
{
    public class InheritResponse : MessageBase
    {
    }
}

/*
 * Empty message: serializes as a bare struct and skips any fields it receives.
 */
namespace com.think.messages
{
    public class FunctionHintResponse : MessageBase
    {
    }
}

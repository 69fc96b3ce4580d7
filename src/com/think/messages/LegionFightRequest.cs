/*
 * Empty request: serializes to a struct with no fields at all.
 */
namespace com.think.messages
{
    public class LegionFightRequest : MessageBase
    {
    }
}

/*
 * Empty message: serialized as a struct with no fields before the stop marker.
 */
namespace com.think.messages
{
    public class HaremListResponse : MessageBase
    {
    }
}

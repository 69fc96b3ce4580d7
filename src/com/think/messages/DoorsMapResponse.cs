/*
 * Message type with integer Chapter and Route values.
 */
namespace com.think.messages
{
    public class DoorsMapResponse : MessageBase
    {
        public int Chapter { get; set; }
        public int Route { get; set; }
    }
}

/*
 * Message with two I32 fields: Type as id 1 and Instance_id as id 2.
 */
namespace com.think.messages
{
    public class GVE_DissolutionResponse : MessageBase
    {
        public int Type { get; set; }
        public int Instance_id { get; set; }
    }
}

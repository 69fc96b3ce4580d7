/*
 * Message with Operation_id as field 1 and State as field 2.
 */
namespace com.think.messages
{
    public class IconResponse : MessageBase
    {
        public int Operation_id { get; set; }
        public int State { get; set; }
    }
}

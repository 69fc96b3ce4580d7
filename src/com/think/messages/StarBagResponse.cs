/*
 * Message whose only own property is a settable general id.
 */
namespace com.think.messages
{
    public class StarBagResponse : MessageBase
    {
        public int General_id { get; set; }
    }
}

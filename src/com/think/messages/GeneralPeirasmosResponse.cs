/*
 * Message with a single I32 field, General_id, at id 1.
 */
namespace com.think.messages
{
    public class GeneralPeirasmosResponse : MessageBase
    {
        public int General_id { get; set; }
    }
}

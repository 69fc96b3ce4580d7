/*
 * Request with a Type byte plus Opration_id and Id ints.
 */
namespace com.think.messages
{
    public class OprationRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Opration_id { get; set; }
        public int Id { get; set; }
    }
}

/*
 * Request with two bytes, Type and Number, each ranging from 0 to 255.
 */
namespace com.think.messages
{
    public class QianDaoRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte Number { get; set; }
    }
}

/*
 * Notification carrying one Opration_id int, which is 0 until assigned.
 */
namespace com.think.messages
{
    public class OprationNotifyResponse : MessageBase
    {
        public int Opration_id { get; set; }
    }
}

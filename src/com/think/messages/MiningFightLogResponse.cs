/*
 * Log entry with the bytes At_type and IsSuccess around Fight_id, then Target_name as field 4.
 */
namespace com.think.messages
{
    public class MiningFightLogResponse : MessageBase
    {
        public byte At_type { get; set; }
        public int Fight_id { get; set; }
        public byte IsSuccess { get; set; }
        public string Target_name { get; set; }
    }
}

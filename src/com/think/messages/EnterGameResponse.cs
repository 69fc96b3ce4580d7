/*
 * Message type wrapping a PlayerInfoResponse with integer Opration_id and Ui_id values.
 */
namespace com.think.messages
{
    public class EnterGameResponse : MessageBase
    {
        public PlayerInfoResponse Player { get; set; }
        public int Opration_id { get; set; }
        public int Ui_id { get; set; }
    }
}

/*
 * Message type with Debris_id, Type, Icon_id and Recover integers plus name and description
 * strings; nothing ties its Debris_id to a DebrisBagResponse's.
 */
namespace com.think.messages
{
    public class DebrisDetailResponse : MessageBase
    {
        public int Debris_id { get; set; }
        public int Type { get; set; }
        public string Debris_name { get; set; }
        public int Icon_id { get; set; }
        public string Description { get; set; }
        public int Recover { get; set; }
    }
}

/*
 * Message with an icon string, an int Index, a UI id and warning-content text.
 */
namespace com.think.messages
{
    public class UIHintResponse : MessageBase
    {
        public string Icon { get; set; }
        public int Index { get; set; }
        public int UiID { get; set; }
        public string WarningContent { get; set; }
    }
}

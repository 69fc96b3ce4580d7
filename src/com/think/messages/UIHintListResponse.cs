/*
 * Message pairing a UI id with a list of UIHintResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class UIHintListResponse : MessageBase
    {
        public List<UIHintResponse> UiHintList { get; set; }
        public int UiID { get; set; }
    }
}

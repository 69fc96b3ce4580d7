/*
 * Wraps one hint response so ActiviteManager can replace the response while updaters keep the same
 * item object.
 */
using com.think.messages;

namespace com.think.manager.activite_Server
{
    /// <summary>
    /// 一条活动提示。
    /// </summary>
    public class SkipHintItem
    {
        public SkipHintItem(SkipHintResponse response)
        {
            Response = response;
        }

        public SkipHintResponse Response { get; set; }
    }
}

/*
 * Pairs a Thrift message with the MessageType it arrived under, so MessageManager can route it to
 * listeners of that type.
 */
using Thrift.Protocol;

namespace com.think.manager.message
{
    /// <summary>
    /// 收到的一条消息（短消息、功能提示）。
    /// </summary>
    public class MessageItem
    {
        public MessageItem(MessageType type, TBase message)
        {
            Type = type;
            Message = message;
        }

        public MessageType Type { get; set; }

        public TBase Message { get; set; }
    }
}

/*
 * MessageManager delivers only messages whose type equals getMessageType.
 */
namespace com.think.manager.message
{
    /// <summary>
    /// 某类消息的接收者。
    /// </summary>
    public interface MessageListener
    {
        MessageType getMessageType();

        void OnMessage(MessageItem message);
    }
}

using com.think.messages;

namespace com.think.manager.chat
{
    /// <summary>
    /// 聊天消息的接收者；getChatType 为 127 时接收所有频道。
    /// </summary>
    public interface IChatUpdater
    {
        byte getChatType();

        void UpdateChat(ChatResponse response);
    }
}

/*
 * Stores every accepted message, with no limit or removal, and passes each to the listeners
 * registered for its type, on the caller's thread.
 */
using System.Collections.Generic;
using Thrift.Protocol;

namespace com.think.manager.message
{
    /// <summary>
    /// 保存收到的消息，并按类型转给登记的接收者；新登记的接收者先收到已有的消息。
    /// </summary>
    public class MessageManager
    {
        private MessageManager() { }

        public static readonly MessageManager instance = new MessageManager();

        private List<MessageItem> messages = new List<MessageItem>();
        private List<MessageListener> listeners = new List<MessageListener>();

        public void regist(MessageListener listener)
        {
            // Null and repeat registrations are ignored.
            if (listener == null || listeners.Contains(listener))
            {
                return;
            }
            listeners.Add(listener);
            foreach (MessageItem item in messages)
            {
                // A listener that registers late gets all earlier messages of its type, in arrival
                // order, before any new one.
                if (item.Type == listener.getMessageType())
                {
                    listener.OnMessage(item);
                }
            }
        }

        public void unregist(MessageListener listener)
        {
            listeners.Remove(listener);
        }

        public void acceptMessage(MessageType type, TBase message)
        {
            MessageItem item = new MessageItem(type, message);
            // Stored before delivery, so a listener registering during a callback gets this
            // message through regist, and not a second time, since the loop uses a copy.
            messages.Add(item);
            MessageListener[] copy = listeners.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                if (copy[i].getMessageType() == type)
                {
                    copy[i].OnMessage(item);
                }
            }
        }

        public void acceptMessage(MessageType type, List<TBase> list)
        {
            // Each message is stored and delivered in turn; an empty list does nothing.
            foreach (TBase message in list)
            {
                acceptMessage(type, message);
            }
        }
    }
}

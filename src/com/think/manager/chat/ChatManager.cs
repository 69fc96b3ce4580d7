/*
 * Keeps the last 50 chat messages received and forwards each to the registered updaters whose
 * channel matches, with 127 taking every channel. Setting Response appends, trims the oldest and
 * notifies; AllFriendChatLogSave writes the private messages still in that window to PlayerPrefs
 * under a key tied to the player id.
 */
using System.Collections.Generic;
using com.think.messages;
using UnityEngine;

namespace com.think.manager.chat
{
    /// <summary>
    /// 聊天缓存：保存收到的聊天消息，转给登记的接收者，退出时保存私聊记录。
    /// </summary>
    public class ChatManager
    {
        private ChatManager() { }

        public static readonly ChatManager instance = new ChatManager();

        /// <summary>
        /// Channel value an updater returns to receive every message; no ChatType value uses it.
        /// </summary>
        public const byte ALL_CHAT = 127;
        private const int MAX_CHAT = 50;
        private const string FRIEND_CHAT_LOG = "FriendChatLog";

        private List<ChatResponse> chats = new List<ChatResponse>();
        private List<IChatUpdater> updaters = new List<IChatUpdater>();

        /// <summary>
        /// 登记接收者；sendCached 为 true 时先把已收到的消息发给它。
        /// </summary>
        public void regist(IChatUpdater updater, bool sendCached)
        {
            // Null and repeat registrations are ignored.
            if (updater == null || updaters.Contains(updater))
            {
                return;
            }
            updaters.Add(updater);
            if (sendCached)
            {
                foreach (ChatResponse chat in chats)
                {
                    send(updater, chat);
                }
            }
        }

        public void unregist(IChatUpdater updater)
        {
            updaters.Remove(updater);
        }

        public ChatResponse Response
        {
            set
            {
                chats.Add(value);
                // Only one message is added per set, so dropping the head once keeps the list at
                // MAX_CHAT; the 51st message pushes out the first.
                if (chats.Count > MAX_CHAT)
                {
                    chats.RemoveAt(0);
                }
                // A copy is iterated so updaters may register or unregister during UpdateChat.
                IChatUpdater[] copy = updaters.ToArray();
                for (int i = 0; i < copy.Length; i++)
                {
                    send(copy[i], value);
                }
            }
        }

        /// <summary>
        /// 把私聊记录存到本地
        /// </summary>
        public void AllFriendChatLogSave()
        {
            List<string> lines = new List<string>();
            foreach (ChatResponse chat in chats)
            {
                // Only private messages still in the 50-message window are saved.
                if (chat.ChatType == (byte)ChatType.Private)
                {
                    lines.Add(chat.Content);
                }
            }
            // The key is FriendChatLog followed by the player id; each save overwrites the last,
            // with contents joined by newlines.
            PlayerPrefs.SetString(FRIEND_CHAT_LOG + GameCache.playerUserid, string.Join("\n", lines.ToArray()));
            PlayerPrefs.Save();
        }

        private void send(IChatUpdater updater, ChatResponse chat)
        {
            byte type = updater.getChatType();
            // A message reaches an updater whose type is 127 or equal to the message's ChatType.
            if (type == ALL_CHAT || type == chat.ChatType)
            {
                updater.UpdateChat(chat);
            }
        }
    }
}

/*
 * Singleton cache of friend lists keyed by a type byte from FriendType. InitFriendList replaces
 * one type's list with a copy, so later changes to the caller's list don't reach the cache, and a
 * null list becomes an empty one. The write-only Response property appends one player to the
 * Attention list, creating that list if it is absent.
 */
using System.Collections.Generic;
using com.think.messages;

namespace com.think.data.cache.friend
{
    /// <summary>
    /// 好友缓存：关注和屏蔽的玩家列表。
    /// </summary>
    public class FriendManager
    {
        private FriendManager() { }

        public static readonly FriendManager instance = new FriendManager();

        private Dictionary<byte, List<FriendResponse>> friends = new Dictionary<byte, List<FriendResponse>>();

        public void InitFriendList(List<FriendResponse> list, byte type)
        {
            friends[type] = list == null ? new List<FriendResponse>() : new List<FriendResponse>(list);
        }

        /// <summary>
        /// 新关注的玩家
        /// </summary>
        public FriendResponse Response
        {
            set
            {
                List<FriendResponse> list;
                if (!friends.TryGetValue((byte)FriendType.Attention, out list))
                {
                    list = new List<FriendResponse>();
                    friends[(byte)FriendType.Attention] = list;
                }
                // No duplicate check: setting the same player twice stores it twice.
                list.Add(value);
            }
        }
    }
}

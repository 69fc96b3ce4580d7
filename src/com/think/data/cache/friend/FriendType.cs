/*
 * Byte keys into FriendManager's lists: 1 for followed players, 2 for blocked ones.
 */
namespace com.think.data.cache.friend
{
    public enum FriendType : byte
    {
        Attention = 1,
        Forbidden = 2
    }
}

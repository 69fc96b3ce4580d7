/*
 * Friends message whose five fields are all optional: each setter sets a matching __isset flag,
 * and MessageBase writes a field only when its flag is set.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class MyFriendsResponse : MessageBase
    {
        private List<FriendResponse> _brackFriendList;
        private int _fansNum;
        private int _focusOnNum;
        private List<FriendResponse> _friendList;
        private int _maxFocusOnNum;

        /// <summary>
        /// Field 1; it is also omitted while null, even when flagged.
        /// </summary>
        public List<FriendResponse> BrackFriendList
        {
            get
            {
                return _brackFriendList;
            }
            set
            {
                __isset.brackFriendList = true;
                this._brackFriendList = value;
            }
        }

        /// <summary>
        /// Field 2. A new object writes no FansNum until it is assigned, and assigning 0 still
        /// marks it set, so 0 goes out.
        /// </summary>
        public int FansNum
        {
            get
            {
                return _fansNum;
            }
            set
            {
                __isset.fansNum = true;
                this._fansNum = value;
            }
        }

        public int FocusOnNum
        {
            get
            {
                return _focusOnNum;
            }
            set
            {
                __isset.focusOnNum = true;
                this._focusOnNum = value;
            }
        }

        public List<FriendResponse> FriendList
        {
            get
            {
                return _friendList;
            }
            set
            {
                __isset.friendList = true;
                this._friendList = value;
            }
        }

        public int MaxFocusOnNum
        {
            get
            {
                return _maxFocusOnNum;
            }
            set
            {
                __isset.maxFocusOnNum = true;
                this._maxFocusOnNum = value;
            }
        }

        /// <summary>
        /// Flags start false. ReadAsync assigns through these setters, so every field received
        /// comes back flagged.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Member names must match the property names ignoring case; a renamed flag would leave its
        /// property always written.
        /// </summary>
        public struct Isset
        {
            public bool brackFriendList;
            public bool fansNum;
            public bool focusOnNum;
            public bool friendList;
            public bool maxFocusOnNum;
        }
    }
}

/*
 * Message with four announcement fields whose setters each raise the matching flag in the public
 * __isset struct before storing the value. The flags let code tell a field that was assigned, even
 * to null, from one left at its default, since the getters return the stored value either way.
 * Nothing in this class lowers a flag once it is raised.
 */
namespace com.think.messages
{
    public class SystemAnnouncesResponse : MessageBase
    {
        private string _allServerContent;
        private ClanNoticeListResponse _clanNoticeList;
        private string _content;
        private string _newServerContent;

        public string AllServerContent
        {
            get
            {
                return _allServerContent;
            }
            set
            {
                __isset.allServerContent = true;
                this._allServerContent = value;
            }
        }

        public ClanNoticeListResponse ClanNoticeList
        {
            get
            {
                return _clanNoticeList;
            }
            set
            {
                __isset.clanNoticeList = true;
                this._clanNoticeList = value;
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                __isset.content = true;
                this._content = value;
            }
        }

        public string NewServerContent
        {
            get
            {
                return _newServerContent;
            }
            set
            {
                __isset.newServerContent = true;
                this._newServerContent = value;
            }
        }

        /// <summary>
        /// A struct field, so all flags start false and a copy of __isset is a snapshot that later
        /// assignments do not change.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool allServerContent;
            public bool clanNoticeList;
            public bool content;
            public bool newServerContent;
        }
    }
}

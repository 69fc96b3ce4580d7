/*
 * Message with a plain CollectType and a WorldCollectList whose setter raises
 * __isset.worldCollectList, so assigning the list, even null, is recorded, while CollectType
 * carries no such flag.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class WorldCollectListResponse : MessageBase
    {
        private List<WorldCollectResponse> _worldCollectList;

        public int CollectType { get; set; }
        public List<WorldCollectResponse> WorldCollectList
        {
            get
            {
                return _worldCollectList;
            }
            set
            {
                __isset.worldCollectList = true;
                this._worldCollectList = value;
            }
        }

        public Isset __isset;

        public struct Isset
        {
            public bool worldCollectList;
        }
    }
}

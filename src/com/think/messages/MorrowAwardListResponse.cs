/*
 * CheckedNum, field 1, is always written; ResourceList, field 2, is written only after its setter
 * runs and only while it is non-null.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class MorrowAwardListResponse : MessageBase
    {
        private List<MorrowAwardResponse> _resourceList;

        public int CheckedNum { get; set; }
        public List<MorrowAwardResponse> ResourceList
        {
            get
            {
                return _resourceList;
            }
            set
            {
                __isset.resourceList = true;
                this._resourceList = value;
            }
        }

        /// <summary>
        /// Named __isset so that MessageBase's lookup by name finds it.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool resourceList;
        }
    }
}

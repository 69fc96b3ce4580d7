/*
 * Item detail message with fifteen fields in declaration order; only RequiedVocation is optional,
 * tracked by an __isset flag.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ItemDetailResponse : MessageBase
    {
        private string _requiedVocation;

        public int ItemId { get; set; }
        public string GoodsName { get; set; }
        public int IconID { get; set; }
        public int Icon_frame { get; set; }
        public int Trait { get; set; }
        public int SingleGoodsType { get; set; }
        public int BodyPart { get; set; }
        public int RequiredLevel { get; set; }

        /// <summary>
        /// Field 9. The setter marks it set, so it is written only after being assigned, and a null
        /// value is still omitted.
        /// </summary>
        public string RequiedVocation
        {
            get
            {
                return _requiedVocation;
            }
            set
            {
                __isset.requiedVocation = true;
                this._requiedVocation = value;
            }
        }

        public string IntensifyLvl { get; set; }
        public int Price { get; set; }
        public bool IsCanSellNpc { get; set; }
        public bool IsUpgrade { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Field 15, a map of byte keys to I32 values.
        /// </summary>
        public Dictionary<byte, int> AttributeMap { get; set; }

        /// <summary>
        /// Must stay a public field named __isset: MessageBase finds it by that name and matches
        /// requiedVocation to RequiedVocation ignoring case.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool requiedVocation;
        }
    }
}

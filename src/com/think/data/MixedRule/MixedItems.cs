/*
 * Versioned collection of MixedItem entries; items has no initializer, so it stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace com.think.data.MixedRule
{
    /// <summary>
    /// 综合规则集合
    /// </summary>
    public class MixedItems
    {
        public string version { get; set; }
        public List<MixedItem> items { get; set; }
    }
}

/*
 * Plain data holder for one rule entry: a numeric id, a title and its text.
 */
namespace com.think.data.MixedRule
{
    /// <summary>
    /// 综合规则条目
    /// </summary>
    public class MixedItem
    {
        public int id { get; set; }
        public string title { get; set; }
        public string content { get; set; }
    }
}

/*
 * Reads the rule file once, on the first property access, and exposes its values. An empty or
 * missing text yields default RuleItems, so openPay and returnproportion read 0 and
 * buysuccessfultip reads null.
 */
using LitJson;

namespace com.think.data.rule
{
    /// <summary>
    /// 游戏规则（充值开关、赠送比例、提示），从规则文件读取。
    /// </summary>
    public class RuleManager
    {
        private RuleManager() { }

        public static readonly RuleManager instance = new RuleManager();

        private RuleItems mItems;
        private RuleItems Items
        {
            get
            {
                if (mItems == null)
                {
                    string text = SceneManager.Instance.versionController.loadText("rule");
                    // The default object is cached too, so the file is not read again after an
                    // empty result.
                    mItems = string.IsNullOrEmpty(text) ? new RuleItems() : JsonMapper.ToObject<RuleItems>(text);
                }
                return mItems;
            }
        }

        public int openPay
        {
            get { return Items.openPay; }
        }

        public int returnproportion
        {
            get { return Items.returnproportion; }
        }

        public string buysuccessfultip
        {
            get { return Items.buysuccessfultip; }
        }
    }
}

namespace com.think.data.rule
{
    /// <summary>
    /// 规则文件的内容
    /// </summary>
    public class RuleItems
    {
        public string version { get; set; }

        /// <summary>
        /// 充值：1 开放，2 走渠道的特殊充值，其他关闭
        /// </summary>
        public int openPay { get; set; }

        /// <summary>
        /// 充值赠送的百分比
        /// </summary>
        public int returnproportion { get; set; }

        /// <summary>
        /// 充值成功的提示，aa/bb/cc/dd 由数值替换
        /// </summary>
        public string buysuccessfultip { get; set; }
    }
}

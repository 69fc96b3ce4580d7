namespace com.think.data.function
{
    /// <summary>
    /// 功能表的一项：主界面按钮的位置、图标、提示编号，及它打开的场景。
    /// </summary>
    public class FunctionItem
    {
        /// <summary>
        /// 功能编号（按钮的事件）
        /// </summary>
        public int Event { get; set; }

        /// <summary>
        /// 主界面按钮的位置：7 左、1 上、2 下、3 右、10 奖励
        /// </summary>
        public int Position { get; set; }

        public int Icon { get; set; }

        /// <summary>
        /// 按钮上 FunctionNotify 的编号
        /// </summary>
        public int Notify { get; set; }

        /// <summary>
        /// 打开的场景，0 为不打开场景
        /// </summary>
        public int SceneId { get; set; }
    }
}

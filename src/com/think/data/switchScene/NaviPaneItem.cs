/*
 * One navigation tab, filled by LitJson from the sceneSwitch JSON by matching field names.
 */
namespace com.think.data.switchScene
{
    /// <summary>
    /// 场景导航栏的一个标签页
    /// </summary>
    public class NaviPaneItem
    {
        public string Name;
        public bool Selection;
        public int FunctionId;
        /// <summary>
        /// 点击后切换到的场景编号（本场景编号则不切换）
        /// </summary>
        public int Switch;
    }
}

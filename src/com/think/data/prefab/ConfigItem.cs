using System.Collections.Generic;

namespace com.think.data.prefab
{
    /// <summary>
    /// 场景配置：一个场景编号对应的预制件和切换规则。
    /// Keep：0 切换到其他全屏场景时删除；1 驻留内存（只隐藏）；2 弹出窗口（打开时不隐藏、不删除其他场景，切换全屏场景时删除）；3 常驻顶层（从不隐藏、不删除）。
    /// Level：打开 Keep 小于 2 的场景时，隐藏层级不低于它的场景。
    /// Children：打开这些场景时本场景不删除（本场景是它们的上级场景）。
    /// </summary>
    public class ConfigItem
    {
        public int Id;
        public string Path;
        public int Keep;
        public int Level;
        public List<int> Children;

        /// <summary>
        /// 打开场景 id 时是否删除本场景
        /// </summary>
        public bool IsDelete(int id)
        {
            if (Keep == 1 || Keep == 3)
            {
                return false;
            }
            return Children == null || !Children.Contains(id);
        }
    }
}

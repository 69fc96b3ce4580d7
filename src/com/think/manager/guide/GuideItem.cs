namespace com.think.manager.guide
{
    /// <summary>
    /// 新手指引的一步：编号和它打开的指引界面类型。
    /// </summary>
    public class GuideItem
    {
        public GuideItem(int id, int type)
        {
            Id = id;
            Type = type;
        }

        public int Id { get; set; }

        /// <summary>
        /// 指引界面的类型（SceneManager.activeGuideView 按它选界面，0 为通用指引）
        /// </summary>
        public int Type { get; set; }
    }
}

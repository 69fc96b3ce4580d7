/*
 * Two public guide ids read from GeneralManager's one shared instance; both stay 0 until set.
 */
namespace com.think.data.cache.general
{
    /// <summary>
    /// 新手指引中六秒猜拳相关的指引编号：之前不能点云彩，之后显示第一座城。
    /// </summary>
    public class SixSecGeneralList
    {
        public int guideIdGetFirstCity;
        public int guideIdDisableAllCloud;
    }
}

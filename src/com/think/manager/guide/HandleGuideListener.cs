/*
 * GuideManager passes it the id of each step reached, shown or set at login.
 */
namespace com.think.manager.guide
{
    /// <summary>
    /// 新手指引推进到一步时收到通知。
    /// </summary>
    public interface HandleGuideListener
    {
        void handleGuide(int guideId);
    }
}

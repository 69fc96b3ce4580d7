/*
 * ISceneManager calls it from the IsLoading setter with each new value.
 */
namespace com.think.manager
{
    /// <summary>
    /// 场景管理器收到加载画面开始和结束的通知。
    /// </summary>
    public interface ISceneListener
    {
        void setLoadingState(bool state);
    }
}

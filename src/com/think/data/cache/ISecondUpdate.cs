namespace com.think.data.cache
{
    /// <summary>
    /// 每秒更新一次的接收者。
    /// </summary>
    public interface ISecondUpdate
    {
        void OnUpdate();
    }
}

namespace com.think.data.cache.cd
{
    /// <summary>
    /// 冷却时间缓存变化的接收者。
    /// </summary>
    public interface ICDUpdater : IUpdater
    {
    }
}

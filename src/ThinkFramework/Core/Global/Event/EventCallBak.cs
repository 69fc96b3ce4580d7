namespace ThinkFramework.Core.Global.Event
{
    /// <summary>
    /// 事件结束回调，index为结果。
    /// </summary>
    public delegate void EventCallBak(int index);
}

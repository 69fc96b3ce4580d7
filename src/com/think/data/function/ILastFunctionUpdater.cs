/*
 * Gets the table entry of each function the server reports as opened.
 */
namespace com.think.data.function
{
    /// <summary>
    /// 最新开启的功能的接收者。
    /// </summary>
    public interface ILastFunctionUpdater
    {
        void UpdateLastFunction(FunctionItem item);
    }
}

/*
 * ActiviteManager checks the returned level before passing any change to UpdateActiviteUpdate.
 */
namespace com.think.manager.activite_Server
{
    /// <summary>
    /// 活动提示的接收者：只收到等级不低于 GetActiviteLevel 的提示。
    /// </summary>
    public interface IActiviteUpdater
    {
        byte GetActiviteLevel();

        void UpdateActiviteUpdate(SkipHintItem item, ActiviteType activiteType);
    }
}

/*
 * Tells an updater whether a hint item was added or updated (Add) or removed (Del).
 */
namespace com.think.manager.activite_Server
{
    public enum ActiviteType
    {
        Add,
        Del
    }
}

/*
 * Kinds of change sent with each single-item notification; each cache uses its own subset of these
 * names.
 */
namespace com.think.data.cache
{
    public enum UpdateType
    {
        Add,
        AddItem,
        ChangeItem,
        Delete,
        RemoveItem,
        Update,
        UpdateItem
    }
}

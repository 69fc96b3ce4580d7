namespace com.net.interfaces
{
    /*
     * Looks at each response as it arrives, by its type, before the game dequeues it (QueueCache.Adapter).
     */
    public interface IAdapter
    {
        void adapterTBase(short msgType);
    }
}

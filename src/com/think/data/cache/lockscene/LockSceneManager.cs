/*
 * Singleton check that decides whether an arriving response, given as a type byte and a subtype
 * byte, releases the lock held by the loading view in the scene.
 */
namespace com.think.data.cache.lockscene
{
    /// <summary>
    /// 判断一个网络回执是否解除当前的锁屏。
    /// </summary>
    public class LockSceneManager
    {
        private LockSceneManager() { }

        public static readonly LockSceneManager instance = new LockSceneManager();

        /// <summary>
        /// 当前加载画面的锁屏项能被该回执解锁时为 true；没有锁屏时为 false。
        /// </summary>
        public bool isUnlock(byte responseType, byte type)
        {
            // The loading view is searched for again on every call; with none in the scene, or one
            // with no lock item, nothing unlocks.
            LoadingViewScript viewer = UnityEngine.Object.FindObjectOfType(typeof(LoadingViewScript)) as LoadingViewScript;
            if (viewer == null || viewer.LockSceneItem == null)
            {
                return false;
            }
            LockSceneItem item = viewer.LockSceneItem;
            // A null Responses list means any response unlocks.
            if (item.Responses == null)
            {
                return true;
            }
            for (int i = 0; i < item.Responses.Length; i++)
            {
                if (item.Responses[i] == responseType)
                {
                    // When ResponseTypes is null or shorter than Responses, the missing subtype is
                    // treated as 99, which matches any subtype.
                    byte t = item.ResponseTypes != null && i < item.ResponseTypes.Length ? item.ResponseTypes[i] : (byte)99;
                    // A 99 on either side acts as a wildcard. With Responses {5, 8} and
                    // ResponseTypes {99, 2}: (5, 1) unlocks, (8, 2) unlocks, (8, 99) unlocks, and
                    // (8, 1) does not.
                    if (t == 99 || type == 99 || t == type)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

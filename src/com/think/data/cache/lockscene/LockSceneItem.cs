namespace com.think.data.cache.lockscene
{
    /// <summary>
    /// 一次锁屏：等待的场景或网络回执，及加载画面的风格。
    /// </summary>
    public class LockSceneItem
    {
        public enum StyleType : byte
        {
            SocketResponse = 3
        }

        /// <summary>
        /// 解锁后要加载的场景，0 为不加载
        /// </summary>
        public int SceneId { get; set; }

        /// <summary>
        /// 加载画面的风格
        /// </summary>
        public byte Style { get; set; }

        /// <summary>
        /// 最少锁定的秒数
        /// </summary>
        public float MinTime { get; set; }

        /// <summary>
        /// 能解锁的回执类型，null 为任何回执
        /// </summary>
        public byte[] Responses { get; set; }

        /// <summary>
        /// 与 Responses 对应的子类型，99 为任何子类型
        /// </summary>
        public byte[] ResponseTypes { get; set; }
    }
}

/*
 * A single shared lookup of strongholds by map id, backed by a dictionary that holds at most one
 * stronghold per map.
 */
using System.Collections.Generic;

namespace com.think.game.map
{
    /// <summary>
    /// 世界地图：按地图编号取据点。
    /// </summary>
    public class WordMap
    {
        public static readonly WordMap instance = new WordMap();

        private Dictionary<int, StrongholdItem> strongholds = new Dictionary<int, StrongholdItem>();

        private WordMap()
        {
        }

        /// <summary>
        /// 地图上的据点；没有据点时为null。
        /// </summary>
        public StrongholdItem GetStrongholdItem(int mapId)
        {
            StrongholdItem item;
            // TryGetValue leaves item null when the map id is absent.
            strongholds.TryGetValue(mapId, out item);
            return item;
        }
    }
}

namespace com.think.game.map
{
    /// <summary>
    /// 世界地图上的一个据点。
    /// </summary>
    public class StrongholdItem
    {
        public int MapId { get; set; }
    }
}

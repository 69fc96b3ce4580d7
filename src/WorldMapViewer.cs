/*
 * Scene viewer that, after the base start-up, builds a request wrapper through
 * RequestFactory.GetEnterGameRequest and queues it through the shared QueueCache.
 */
using com.think.io;

/// <summary>
/// 世界地图（50121）：打开时向服务器要世界地图，回执 OpenWorldMapResponse 由主城地图显示。
/// </summary>
public class WorldMapViewer : SceneViewer
{
    protected override void _OnStart()
    {
        base._OnStart();
        RequestWrapper wrapper;
        RequestFactory.GetEnterGameRequest(out wrapper, 0, 0, 1);
        QueueCache.instance.sendRequest(wrapper, true);
    }
}

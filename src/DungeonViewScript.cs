/*
 * On start it copies GameCache.dungeonMapResponse into a private field. AddHelpMM appends a tip to
 * HelpMMScript.listTips.
 */
using com.think.messages;

/// <summary>
/// 旧副本地图界面：关卡来自 GameCache.dungeonMapResponse。
/// </summary>
public class DungeonViewScript : SceneViewer
{
    private DungeonMapResponse mapResponse;

    public DungeonModelResponse DungeonResponse { get; set; }

    protected override void _OnStart()
    {
        base._OnStart();
        initViewInfo();
    }

    public void initViewInfo()
    {
        // The cache is read but not cleared, so its value stays for later readers.
        mapResponse = GameCache.dungeonMapResponse;
    }

    /// <summary>
    /// 援军提示交给 HelpMMScript 播放。
    /// </summary>
    public void AddHelpMM(string tip)
    {
        HelpMMScript.listTips.Add(tip);
    }
}

/// <summary>
/// 旧的战斗界面（50106 现为 FightView）；SkillEffectCreator 读它的播放速度。
/// </summary>
public class FightQueueScript : SceneViewer
{
    public float speedRate = 1.0f;

    /// <summary>
    /// 回放：本界面不保存战斗数据，无可回放的内容。
    /// </summary>
    public void PlayBack()
    {
    }
}

/// <summary>
/// 获得奖励的提示界面。
/// </summary>
public class OhYeahView : SceneViewer
{
    public UILabel labelRewardName;
    public UILabel labelRewardDesc;

    public string RewardName
    {
        // The property is write-only, so the text lives only in the label and cannot be read back
        // here.
        set { labelRewardName.text = value; }
    }

    public string RewardDesc
    {
        set { labelRewardDesc.text = value; }
    }
}

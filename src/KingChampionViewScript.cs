/*
 * SetMbInfo stores the worship response and shows the given title. Kings_fight_type is a separate
 * value that can be set on its own.
 */
using com.think.messages;

/// <summary>
/// 王者争霸膜拜界面。
/// </summary>
public class KingChampionViewScript : SceneViewer
{
    public UILabel labelTitle;

    public int Kings_fight_type { get; set; }

    public KingsMoBaiResponse MoBaiResponse { get; set; }

    public void SetMbInfo(KingsMoBaiResponse response, string title)
    {
        MoBaiResponse = response;
        labelTitle.text = title;
    }
}

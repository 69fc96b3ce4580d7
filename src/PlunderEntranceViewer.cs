/*
 * When Response is assigned, shows the occupied map's name along with the occupying player's name
 * and level.
 */
using com.think.messages;

/// <summary>
/// 掠夺入口界面：被占领的州和占领它的玩家。
/// </summary>
public class PlunderEntranceViewer : SceneViewer
{
    public UILabel labelMapName;
    public UILabel labelName;
    public UILabel labelLevel;

    private NewPlunderResponse response;

    public NewPlunderResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // MapId is 1-based: MapId 1 reads countyIntroduceName[0].
            labelMapName.text = Param.countyIntroduceName[response.MapId - 1];
            labelName.text = response.User_name;
            labelLevel.text = response.Level + "级";
        }
    }
}

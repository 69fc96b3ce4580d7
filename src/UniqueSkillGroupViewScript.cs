/*
 * Holds the unique skill data for this viewer: the skill list response, the skill point response
 * and the skill page response. Each is stored and returned unchanged, without updating any
 * display.
 */
using com.think.messages;

/// <summary>
/// 绝技：技能点、技能页和技能列表。
/// </summary>
public class UniqueSkillGroupViewScript : SceneViewer
{
    private UniqueSkillListResponse response;
    private UniqueSkillResponse point;
    private UniqueSkillGroupResponse page;

    public UniqueSkillListResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 技能点。
    /// </summary>
    public UniqueSkillResponse Point
    {
        get { return point; }
        set { point = value; }
    }

    /// <summary>
    /// 技能页。
    /// </summary>
    public UniqueSkillGroupResponse Page
    {
        get { return page; }
        set { page = value; }
    }
}

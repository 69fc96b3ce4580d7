/*
 * A country fight skill screen that holds one player buff response.
 */
using com.think.messages;

public class CountryFightSkillViewer : SceneViewer
{
    public ClanFightPlayerBuffResponse BuffResponse { get; set; }
}

/*
 * A country census screen that holds the fight end award response.
 */
using com.think.messages;

public class CountryCensusViewer : SceneViewer
{
    public ClanFightEndAwardResponse Response { get; set; }
}

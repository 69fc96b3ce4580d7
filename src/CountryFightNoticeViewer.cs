/*
 * A country fight notice screen that holds the enter-interface response.
 */
using com.think.messages;

public class CountryFightNoticeViewer : SceneViewer
{
    public ClanFightEnterInterfaceResponse Response { get; set; }
}

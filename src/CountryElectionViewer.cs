/*
 * A country election screen that holds the clan vote list response.
 */
using com.think.messages;

public class CountryElectionViewer : SceneViewer
{
    public ClanVoteListResponse Response { get; set; }
}

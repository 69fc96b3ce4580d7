using com.think.messages;

public class ArenaViewScript : SceneViewer
{
    public RankingResponse Response { get; set; }
}

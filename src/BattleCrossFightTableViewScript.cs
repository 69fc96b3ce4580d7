/*
 * A cross-server fight table screen that holds its table response.
 */
using com.think.messages;

public class BattleCrossFightTableViewScript : SceneViewer
{
    public NewCrossServerKingsFightTableResponse Response { get; set; }
}

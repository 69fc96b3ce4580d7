/*
 * The first cross-server war screen, which holds the kings fight response.
 */
using com.think.messages;

public class CrossServerWar1ViewScript : SceneViewer
{
    public NewCrossServerKingsFightResponse Response { get; set; }
}

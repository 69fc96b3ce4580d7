/*
 * Culture screen. UpdateView simply stores the wash point response as Response.
 */
using com.think.messages;

public class CultureViewScript : SceneViewer
{
    public PlayerWashPointResponse Response { get; set; }

    public void UpdateView(PlayerWashPointResponse response)
    {
        Response = response;
    }
}

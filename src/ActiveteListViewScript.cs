/*
 * A screen that holds the server's activity list response.
 */
using com.think.messages;

public class ActiveteListViewScript : SceneViewer
{
    public ListActivityResponse Response { get; set; }
}

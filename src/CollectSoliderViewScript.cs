/*
 * A conscript screen that keeps the last conscript response assigned to it.
 */
using com.think.messages;

public class CollectSoliderViewScript : SceneViewer
{
    public ConscriptResponse Response { get; set; }
}

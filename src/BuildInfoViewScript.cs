/*
 * A build info screen that keeps the last construct response assigned to it.
 */
using com.think.messages;

public class BuildInfoViewScript : SceneViewer
{
    public ConstructResponse Response { get; set; }
}

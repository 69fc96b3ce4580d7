/*
 * A collection screen that keeps the last collect response assigned to it.
 */
using com.think.messages;

public class CollectionViewScript : SceneViewer
{
    public CollectResponse Response { get; set; }
}

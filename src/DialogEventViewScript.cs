/*
 * A dialog event screen that holds a skip hint response.
 */
using com.think.messages;

public class DialogEventViewScript : SceneViewer
{
    public SkipHintResponse Response { get; set; }
}

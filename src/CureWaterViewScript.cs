/*
 * A cure water screen that holds the cure water response.
 */
using com.think.messages;

public class CureWaterViewScript : SceneViewer
{
    public CureWaterResponse Response { get; set; }
}

/*
 * Holds the investiture response for this screen.
 */
using com.think.messages;

/// <summary>
/// 册封界面。
/// </summary>
public class InvestitureViewSript : SceneViewer
{
    public InvestitureResponse Response { get; set; }
}

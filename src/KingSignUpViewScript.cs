/*
 * Holds the kings fight response for the sign-up screen.
 */
using com.think.messages;

/// <summary>
/// 王者争霸报名界面。
/// </summary>
public class KingSignUpViewScript : SceneViewer
{
    public KingsFightResponse Response { get; set; }
}

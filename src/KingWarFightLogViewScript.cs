/*
 * Holds the list of kings fight log responses for this screen.
 */
using System.Collections.Generic;
using com.think.messages;

/// <summary>
/// 王者争霸战报界面。
/// </summary>
public class KingWarFightLogViewScript : SceneViewer
{
    public List<KingsFightLogResponse> Response { get; set; }
}

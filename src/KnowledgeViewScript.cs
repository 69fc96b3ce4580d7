/*
 * Holds the knowledge list response and a single knowledge upgrade response.
 */
using com.think.messages;

/// <summary>
/// 书院（科技）界面。
/// </summary>
public class KnowledgeViewScript : SceneViewer
{
    public PlayerKnowledgeResponse Knowledges { get; set; }

    public PlayerKnowledgeUpgradeResponse Knowledge { get; set; }
}

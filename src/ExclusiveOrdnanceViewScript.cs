/*
 * Holds the exclusive ordnance train response and an ordnance bag response.
 */
using com.think.messages;

/// <summary>
/// 专属兵器培养界面。
/// </summary>
public class ExclusiveOrdnanceViewScript : SceneViewer
{
    public ExclusiveOrdnanceTrainResponse ExclusiveResponse { get; set; }

    public OrdnanceBagResponse TempOrdnanceResponse { get; set; }
}

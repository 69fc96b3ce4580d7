/*
 * Stores the player training list response for the training square screen, without any display
 * work.
 */
using com.think.messages;

/// <summary>
/// 修炼广场。
/// </summary>
public class TrainSquartView : SceneViewer
{
    private PlayerTrainListResponse trainResponse;

    public PlayerTrainListResponse TrainResponse
    {
        get { return trainResponse; }
        set { trainResponse = value; }
    }
}

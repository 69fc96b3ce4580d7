using System.Collections.Generic;
using com.think.messages;

/// <summary>
/// 训练：每个训练位一个TrainItemView。
/// </summary>
public class TrainView : SceneViewer
{
    /// <summary>
    /// 训练位 -> 正在训练的武将。
    /// </summary>
    public static Dictionary<byte, int> GeneralIds = new Dictionary<byte, int>();

    public TrainItemView[] trainItems;

    private PlayerTrainListResponse responses;

    /// <summary>
    /// 一个训练位。
    /// </summary>
    public PlayerTrainResponse Response
    {
        set
        {
            if (value.General_id != 0)
            {
                GeneralIds[value.Site] = value.General_id;
            }
            else
            {
                GeneralIds.Remove(value.Site);
            }
            if (value.Site < trainItems.Length)
            {
                trainItems[value.Site].Response = value;
            }
        }
    }

    /// <summary>
    /// 训练位列表。
    /// </summary>
    public PlayerTrainListResponse Responses
    {
        get { return responses; }
        set { responses = value; }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        for (int i = 0; i < trainItems.Length; i++)
        {
            trainItems[i].ParentViewer = this;
            trainItems[i].Site = (byte)i;
        }
        RequestFactory.GetPlayerTrainRequest(0, 0, 0);
    }
}

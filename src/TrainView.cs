/*
 * Training screen. On start, each TrainItemView receives this viewer and its slot index, and the
 * train list is requested. Each slot response then goes to that slot's item. Slots that hold a
 * general also update the shared cooldown panel, the general info panel and the static
 * site-to-general map.
 */
using System.Collections.Generic;
using com.think.data.cache.general;
using com.think.messages;

/// <summary>
/// 训练：每个训练位一个TrainItemView；有武将的训练位的冷却和武将显示在 trainCd、generalInfo。
/// </summary>
public class TrainView : SceneViewer
{
    /// <summary>
    /// 训练位 -> 正在训练的武将。
    /// </summary>
    public static Dictionary<byte, int> GeneralIds = new Dictionary<byte, int>();

    /// <summary>
    /// The array index is the site number, assigned in _OnStart.
    /// </summary>
    public TrainItemView[] trainItems;
    public TrainCdScript trainCd;
    public TrainGeneralInfoViewScript generalInfo;

    private PlayerTrainListResponse responses;

    /// <summary>
    /// 一个训练位。
    /// </summary>
    public PlayerTrainResponse Response
    {
        set
        {
            // A General_id of 0 marks an empty slot, and its site is removed from GeneralIds.
            // Otherwise the map records, for example, site 2 to general 1005, and the cooldown and
            // info panels show that slot. With several occupied slots, the panels show the last
            // one processed.
            if (value.General_id != 0)
            {
                GeneralIds[value.Site] = value.General_id;
                trainCd.Response = value;
                generalInfo.Response = GeneralManager.instance.GetGeneralById(value.General_id);
            }
            else
            {
                GeneralIds.Remove(value.Site);
            }
            // Sites beyond the configured items are still recorded in GeneralIds but get no item.
            if (value.Site < trainItems.Length)
            {
                trainItems[value.Site].Response = value;
            }
        }
    }

    /// <summary>
    /// 训练位列表：每个训练位交给它的TrainItemView。
    /// </summary>
    public PlayerTrainListResponse Responses
    {
        get { return responses; }
        set
        {
            responses = value;
            foreach (PlayerTrainResponse train in value.TrainList)
            {
                Response = train;
            }
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        for (int i = 0; i < trainItems.Length; i++)
        {
            trainItems[i].ParentViewer = this;
            trainItems[i].Site = (byte)i;
        }
        // Requested after every item has its site, so replies can be routed by index.
        RequestFactory.GetPlayerTrainRequest(0, 0, 0);
    }
}

/*
 * Data for one exchange-shop stone, plus a static registry that maps each list row to its data's
 * OperateFunction. Detail calls DescriptionAction, Exchange sends request op 2 with Kind and Id,
 * and other operations do nothing.
 */
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine;

public class SoulStoneItemData
{
    public static Dictionary<MonoBehaviour, UnityAction<SoulStoneItemOperate>> Actions = new Dictionary<MonoBehaviour, UnityAction<SoulStoneItemOperate>>();

    public string Description { get; set; }
    public int Icon { get; set; }
    public int Id { get; set; }
    public int Item_id { get; set; }
    public int Kind { get; set; }
    public string Name { get; set; }
    public int Need_level { get; set; }
    public int Price { get; set; }
    public int Color { get; set; }
    public int Item_bag_num { get; set; }

    public void OperateFunction(SoulStoneItemOperate operate)
    {
        switch (operate)
        {
            case SoulStoneItemOperate.Detail:
                DescriptionAction(this); break;
            case SoulStoneItemOperate.Exchange:
                RequestFactory.SendSoulStoneSystemRequest(2, Kind, Id, 0, 0, 0);
                break;
        }
    }

    /// <summary>
    /// Stays null until a row's Init assigns it, and Detail calls it.
    /// </summary>
    public UnityAction<SoulStoneItemData> DescriptionAction;
}

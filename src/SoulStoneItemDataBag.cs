/*
 * TempData copies its arguments into its own array and returns them by index, cast to the
 * requested type. SoulStoneItemDataBag describes a stone in the bag, with static registries keyed
 * by list row. Its operate function shows details through LivingStoneDetail.Detail, or sends equip
 * (op 5, with Stone_id) or unequip (op 6) requests built from two ints in TempData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TempData
{
    private readonly object[] _param;
    public TempData(params object[] param)
    {
        _param = new object[param.Length];
        for (int i = 0; i < param.Length; i++)
        {
            _param[i] = param[i];
        }
    }

    /// <summary>
    /// Unboxing needs the exact stored type, so a boxed int must be read as int, and any other type
    /// throws InvalidCastException.
    /// </summary>
    public T GetParams<T>(int index)
    {
        return (T)_param[index];
    }
}

public class SoulStoneItemDataBag
{
    public static Dictionary<MonoBehaviour, UnityAction<SoulStoneItemOperate, TempData>> Actions = new Dictionary<MonoBehaviour, UnityAction<SoulStoneItemOperate, TempData>>();
    public static Dictionary<MonoBehaviour, SoulStoneItemDataBag> Items = new Dictionary<MonoBehaviour, SoulStoneItemDataBag>();

    public int Amount { get; set; }

    public int Instance_id { get; set; }

    public int Stone_id { get; set; }

    public int User_id { get; set; }

    public SoulStoneItemDetailData LivingStoneDetail { get; set; }

    public void SoulStoneItemOperateFunction(SoulStoneItemOperate operate, TempData tempData)
    {
        switch (operate)
        {
            case SoulStoneItemOperate.Detail:
                LivingStoneDetail.Detail(LivingStoneDetail); break;
            case SoulStoneItemOperate.Equip:
                // Equip and UnEquip need tempData to hold ints at indices 0 and 1.
                RequestFactory.SendSoulStoneSystemRequest(5, 0, 0, tempData.GetParams<int>(0), Stone_id, tempData.GetParams<int>(1)); break;
            case SoulStoneItemOperate.UnEquip:
                RequestFactory.SendSoulStoneSystemRequest(6, 0, 0, tempData.GetParams<int>(0), 0, tempData.GetParams<int>(1)); break;
        }
    }
}

/*
 * Holds the data for batch washing. The wash base data and the batch wash results are stored
 * unchanged, while setting the item detail also writes the item's GoodsName to labelName.
 */
using com.think.messages;

/// <summary>
/// 批量洗练：洗练的装备和洗练结果。
/// </summary>
public class UpgradeXiLianAllViewer : SceneViewer
{
    public UILabel labelName;

    private EquipmentWashBaseDataResponse equipmentWashBaseDataResponse;
    private EquipmentBatchWashResponse equipmentBatchWashResponse;
    private ItemDetailResponse itemDetailResponse;

    public EquipmentWashBaseDataResponse EquipmentWashBaseDataResponse
    {
        get { return equipmentWashBaseDataResponse; }
        set { equipmentWashBaseDataResponse = value; }
    }

    public EquipmentBatchWashResponse EquipmentBatchWashResponse
    {
        get { return equipmentBatchWashResponse; }
        set { equipmentBatchWashResponse = value; }
    }

    /// <summary>
    /// 洗练的装备。
    /// </summary>
    public ItemDetailResponse ItemDetailResponse
    {
        get { return itemDetailResponse; }
        set
        {
            itemDetailResponse = value;
            // A null item is stored, but the label keeps showing the previous name.
            if (value != null)
            {
                labelName.text = value.GoodsName;
            }
        }
    }
}

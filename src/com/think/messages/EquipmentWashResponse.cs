/*
 * Envelope whose ResType byte sits beside nine nested response properties, one for each
 * wash-related reply type from base data through batch wash and wash-stone shop and buy. Nothing
 * here ties ResType to which property is filled, and each reads null until assigned, so readers
 * should null-check the one they use.
 */
namespace com.think.messages
{
    public class EquipmentWashResponse : MessageBase
    {
        public byte ResType { get; set; }
        public EquipmentWashBaseDataResponse EquipmentWashBaseDataResponse { get; set; }
        public EquipmentWashOpenResponse EquipmentWashOpenResponse { get; set; }
        public EquipmentNormalWashResponse EquipmentNormalWashResponse { get; set; }
        public EquipmentWashUpgradeResponse EquipmentWashUpgradeResponse { get; set; }
        public EquipmentBatchWashResponse EquipmentBatchWashResponse { get; set; }
        public EquipmentCompleteBatchWashResponse EquipmentCompleteBatchWashResponse { get; set; }
        public WashStoneShopResponse WashStoneShopResponse { get; set; }
        public WashStoneBuyResponse WashStoneBuyResponse { get; set; }
        public InEquipmentBatchWashResponse InEquipmentBatchWashResponse { get; set; }
    }
}

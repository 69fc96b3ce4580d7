/// <summary>
/// 武将属性编号（UpdateGeneralAttributeResponse.Attribute_id）。
/// </summary>
public enum GeneralAttributeType : byte
{
    /// <summary>
    /// Members take implicit byte values from 0 (cell) up to 5 (exchangePrice2).
    /// </summary>
    cell,
    powerPotential,
    magicPotential,
    skillPotential,
    exchangePrice,
    exchangePrice2
}

/*
 * A price option in the pay view. Assigning PayFee shows its price, and checking the option
 * reports that fee to ParentViewer through OnSelectionPayFee; an uncheck or a missing parent does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 充值界面里的一个金额选项。
/// </summary>
public class PayFeeItem : MonoBehaviour
{
    public UILabel labelPrice;

    private PayViewer.PayFee payFee;

    public PayViewer ParentViewer { get; set; }

    public PayViewer.PayFee PayFee
    {
        get { return payFee; }
        set
        {
            payFee = value;
            labelPrice.text = payFee.Price.ToString();
        }
    }

    private void OnActivate(bool isChecked)
    {
        if (isChecked && ParentViewer != null)
        {
            ParentViewer.OnSelectionPayFee(payFee);
        }
    }
}

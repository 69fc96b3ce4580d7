/*
 * A pay method option. Assigning PayMethod shows its name, and checking it tells ParentViewer
 * through OnSelectionPayMethod; an unchecked event or a missing parent does nothing.
 */
using UnityEngine;

/// <summary>
/// 充值界面里的一种充值方式。
/// </summary>
public class PayMenuItem : MonoBehaviour
{
    public UILabel labelName;

    private PayViewer.PayMethod payMethod;

    public PayViewer ParentViewer { get; set; }

    public PayViewer.PayMethod PayMethod
    {
        get { return payMethod; }
        set
        {
            payMethod = value;
            labelName.text = payMethod.Name;
        }
    }

    private void OnActivate(bool isChecked)
    {
        if (isChecked && ParentViewer != null)
        {
            ParentViewer.OnSelectionPayMethod(payMethod);
        }
    }
}

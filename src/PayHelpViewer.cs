/// <summary>
/// 充值方式的帮助界面。
/// </summary>
public class PayHelpViewer : SceneViewer
{
    public UILabel labelHelp;

    private PayViewer.PayMethod payMethod;

    public PayViewer.PayMethod PayMethod
    {
        get { return payMethod; }
        set
        {
            payMethod = value;
            // Assigning PayMethod immediately replaces the help text with that method's Help.
            labelHelp.text = payMethod.Help;
        }
    }
}

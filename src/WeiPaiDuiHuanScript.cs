/*
 * Unity component for one exchange-list entry: setting Response stores the message and writes its
 * name and its fragment count, followed by 碎片, into two labels.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 军械兑换摊位上的一项：军械和兑换它的碎片数。
/// </summary>
public class WeiPaiDuiHuanScript : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelFragments;

    private ExchangeOrdnanceResponse response;

    public ExchangeOrdnanceResponse Response
    {
        get { return response; }
        set
        {
            // The message is stored before the labels are written, and a null value throws at the
            // next line after it has already been stored.
            response = value;
            labelName.text = response.Name;
            labelFragments.text = response.Ordnance_fragments + "碎片";
        }
    }
}

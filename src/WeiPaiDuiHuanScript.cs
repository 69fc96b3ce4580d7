using UnityEngine;
using com.think.messages;

/// <summary>
/// 军械兑换摊位上的一项。
/// </summary>
public class WeiPaiDuiHuanScript : MonoBehaviour
{
    private ExchangeOrdnanceResponse response;

    public ExchangeOrdnanceResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}

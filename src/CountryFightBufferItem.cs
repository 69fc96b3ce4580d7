/*
 * A buff row with a countdown. Assigning a response shows its remaining time, and if that is above
 * zero it counts down once a second on the response object itself. At zero the countdown stops,
 * and if IsCallBack is set, MParnt is sent OnDelCd.
 */
using UnityEngine;
using com.think.messages;

public class CountryFightBufferItem : MonoBehaviour
{
    public UILabel labelTime;

    public bool IsFlicker { get; set; }
    /// <summary>
    /// When the buff runs out, MParnt gets OnDelCd(this)
    /// </summary>
    public bool IsCallBack { get; set; }
    public GameObject MParnt { get; set; }

    private ClanFightPlayerBuffResponse response;

    public ClanFightPlayerBuffResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // Cancelling first stops a second timer from running when the response is assigned
            // again.
            CancelInvoke("UpdateTime");
            labelTime.text = Utils.GetDurationTimeString(response.RemainingTime);
            if (response.RemainingTime > 0)
            {
                InvokeRepeating("UpdateTime", 1, 1);
            }
        }
    }

    private void UpdateTime()
    {
        response.RemainingTime--;
        labelTime.text = Utils.GetDurationTimeString(response.RemainingTime);
        if (response.RemainingTime <= 0)
        {
            CancelInvoke("UpdateTime");
            if (IsCallBack && MParnt != null)
            {
                MParnt.SendMessage("OnDelCd", this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

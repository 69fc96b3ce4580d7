/*
 * Shows the refresh cost in the chosen currency, and forwards recruit requests and five-draw
 * clicks.
 */
using com.think.messages;

/// <summary>
/// 武将招募界面（60017）。UseType 为 1 时用玉石，否则用元宝。
/// </summary>
public class GeneralRecruitViewScript : SceneViewer
{
    public GeneralFiveCountWin fiveCountWin;
    public UILabel labelConsume;

    public int MYuShiCost;
    public int MYunBaoCost;
    public byte UseType;

    private PlayerRecruitGeneralResponse response;

    public PlayerRecruitGeneralResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // Both costs are cached, but only the one matching UseType is shown. UseType must
            // therefore be set before Response, and a later UseType change needs its own
            // SetConsumeLabel call.
            MYuShiCost = response.Refresh_consume;
            MYunBaoCost = response.Refresh_gold;
            SetConsumeLabel(UseType == 1 ? MYuShiCost : MYunBaoCost);
        }
    }

    public void SetConsumeLabel(int cost)
    {
        labelConsume.text = cost.ToString();
    }

    public void SendPlayerRecruitGeneralRequest(byte type, int generalId)
    {
        // The current UseType is sent with each request.
        RequestFactory.SendPlayerRecruitGeneralRequest(type, generalId, UseType);
    }

    /// <summary>
    /// 点将5次：回应交给五次窗口（GameCache.isClickFive），窗口关闭时复位。
    /// </summary>
    private void OnClickFive()
    {
        // The flag is already true by the time ClickFive runs.
        GameCache.isClickFive = true;
        fiveCountWin.ClickFive();
    }

    public void OpenFiveCountWin(PlayerRecruitGeneralResponse response)
    {
        // The window is activated before Init fills it.
        Utils.SetActive(fiveCountWin.gameObject, true);
        fiveCountWin.Init(response);
    }
}

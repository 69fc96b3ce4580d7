/*
 * A score-ranking row. Assigning the response writes the ranking, user name, score and WheelNum
 * into its four labels.
 */
using UnityEngine;
using com.think.messages;

public class CSkuaFuPlayerGradeItem : MonoBehaviour
{
    public UILabel labelRanking;
    public UILabel labelUserName;
    public UILabel labelScore;
    public UILabel labelWheelNum;

    /// <summary>
    /// 前十六名
    /// </summary>
    public bool isSixteen;

    private NewCrossWeedOutScoreRankPlayerResponse response;

    public NewCrossWeedOutScoreRankPlayerResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // The numbers are written with plain ToString, so no padding or separators are added.
            labelRanking.text = response.Ranking.ToString();
            labelUserName.text = response.UserName;
            labelScore.text = response.Score.ToString();
            labelWheelNum.text = response.WheelNum.ToString();
        }
    }
}

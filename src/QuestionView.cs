using UnityEngine;
using com.think.messages;

/// <summary>
/// 战斗胜利后的占星（问答）结果。
/// </summary>
public class QuestionView : MonoBehaviour
{
    private QuestionResponse response;

    public QuestionResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}

/*
 * Assigning Response shows the question, instantiates one AnswerItem per answer under the grid,
 * and then asks the grid to reposition.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 战斗胜利后的占星（问答）：题目和答案（AnswerItem），选一个答案。
/// </summary>
public class QuestionView : MonoBehaviour
{
    public UILabel labelQuestion;
    public UIGrid grid;
    public GameObject prefabAnswer;

    private QuestionResponse response;

    public QuestionResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelQuestion.text = response.Question_content;
            if (response.AnswerList == null)
            {
                // With no answer list, only the question text changes and the grid is left as it
                // is.
                return;
            }
            for (int i = 0, max = response.AnswerList.Count; i < max; i++)
            {
                AnswerItem item = Utils.getInst(grid.gameObject, prefabAnswer).GetComponent<AnswerItem>();
                item.QuestionId = response.Question_id;
                // Marks the final answer; for example, with 3 answers only index 2 gets IsLast.
                item.IsLast = i == max - 1;
                item.Response = response.AnswerList[i];
            }
            grid.repositionNow = true;
        }
    }
}

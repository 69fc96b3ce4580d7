/*
 * One row of the task list. Assigning a quest response fills the name and state label and shows
 * the submit or go button depending on QuestState. The buttons then either send a quest request
 * for this quest or close the task scene and start the task guide for the quest's target.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 任务界面的一行：完成的任务可提交，未完成的可前往（任务跳转）。
/// </summary>
public class TaskItemScript : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelState;
    public GameObject buttonGo;
    public GameObject buttonSubmit;

    private QuestResponse response;

    public QuestResponse Response
    {
        set
        {
            response = value;
            labelName.text = response.QuestName;
            // State 2 shows the submit text and the submit button. A state above 2 shows the
            // claimed text and hides both buttons. A state below 2 shows the unfinished text and
            // the go button, so state 3, for example, leaves no button visible.
            if (response.QuestState == 2)
            {
                labelState.text = "[22ff00]提交任务[-]";
            }
            else if (response.QuestState > 2)
            {
                labelState.text = "已领取";
            }
            else
            {
                labelState.text = "[ff4200]未完成[-]";
            }
            Utils.SetActive(buttonSubmit, response.QuestState == 2);
            Utils.SetActive(buttonGo, response.QuestState < 2);
        }
    }

    // 任务界面先关闭（让出界面框架），再跳到功能的界面
    private void OnGo()
    {
        SceneManager.Instance.RemoveSceneId(60019);
        SceneManager.Instance.RemoveScene(60019);
        SceneManager.Instance.GetTaskGuide(response.QuestTarget);
    }

    private void OnSubmit()
    {
        // Uses the stored response's type and ID, so Response must have been set before any click.
        RequestFactory.GetQuestRequest(1, response.QuestType, response.QuestID);
    }
}

/*
 * Renders one arena fight log entry as a sentence and requests its battle report when pressed.
 */
using UnityEngine;
using System;

public class ArenaFightInfoScript : MonoBehaviour {

    public UILabel labelText;			//文本

    private com.think.messages.RankingFightLogResponse response;
    public com.think.messages.RankingFightLogResponse Response
    {
        get { return response; }
        set { response = value; Init(); }
    }

    private void Init()
    {
        string sIsSuccessFight = response.IsSuccess ? "[ffde01]你战胜了!" : "[ffde01]你战败了!"; 
        
        // Type 0 means the player started the challenge; any other type is read as the target
        // challenging the player. [ffde01] is an NGUI colour tag.
        if (response.Type == 0)
        {
            //主动
            labelText.text = "你对" + response.Target_name + "发起挑战," + sIsSuccessFight;
        }
        else
        {
            labelText.text = string.Empty + response.Target_name + "对你发起挑战," + sIsSuccessFight;
        }
    }

    //查看战报
    private void OnPressBattle()
    {
        RequestFactory.sendInquiresFightRequest(response.Fight_id, 0);
    }
}

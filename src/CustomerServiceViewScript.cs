/*
 * Customer-service chat panel. On start it requests earlier entries, and each response is rendered
 * into one rich-text label by filling a template. Text the player submits is added locally with a
 * fixed waiting notice and is also sent to the server. probleIndex carries the selected problem
 * index into both requests.
 */
using com.think.data.cache.player;
using com.think.messages;
using System;
using System.Text;
using UnityEngine;

public class CustomerServiceViewScript : SceneViewer
{
    public UIInput inputInfo;
    public UILabel labelInfo;

    /// <summary>
    /// OnIndex casts to byte, so values outside 0–255 wrap.
    /// </summary>
    byte probleIndex = 0;
    string tips = "您的信息已提交成功，请耐心等待游戏客服回复";

    /// <summary>
    /// Placeholders: # is the player name, $ the question, % the fixed service prefix and &amp; the
    /// reply. templete2 has no % line and is used when there is no real reply yet.
    /// </summary>
    string templete = "[00b7d9]#：[-]\n[ffffff]$\n" +
            "[ffa03b]%[-]\n[ffef80]&[-]\n[9c9c9c]----------------------------\n";
    string templete2 = "[00b7d9]#：[-]\n[ffffff]$[-]\n" +
            "[ffef80]&[-]\n[9c9c9c]----------------------------\n";

    protected override void _OnStart()
    {
        base._OnStart();
        RequestFactory.SendServiceProblemRequest(1, probleIndex, null);
    }

    void OnAccept()
    {
        // Empty or null input is ignored and nothing is sent.
        if (inputInfo.text == null || inputInfo.text.Length == 0)
        {            
        }
        else
        {
            StringBuilder sb = new StringBuilder();

            GetGmInfo(templete2, sb,
                System.Convert.ToString(PlayerManager.instance.GetProperty(Property.userName)), 
                inputInfo.text, tips);

            // New entries go in front of the existing text, so the newest entry appears at the
            // top.
            labelInfo.text = (sb.ToString() + labelInfo.text);

            RequestFactory.SendServiceProblemRequest(0, probleIndex, inputInfo.text);

            NGUITools.AddWidgetCollider(labelInfo.gameObject);

            inputInfo.text = string.Empty;
        }
    }

    void OnIndex(int index)
    {
        probleIndex = (byte)index;
    }

    public ServiceProblemResponse sResponse
    {
        set
        {
            StringBuilder sb = new StringBuilder();

            GetGmInfo(templete, sb, value.NickName, value.Problem_desc, value.Problem_reply);

            labelInfo.text = (sb.ToString() + labelInfo.text);
        }
    }

    public ServiceProblemListResponse Response
    {
        set
        {
            StringBuilder sb = new StringBuilder();

            foreach(ServiceProblemResponse resp in value.ServiceProblemList)
            {
                if (resp.Problem_reply == null || resp.Problem_reply == string.Empty)
                {
                    GetGmInfo(templete2, sb, resp.NickName, resp.Problem_desc, tips);
                }
                else
                {
                    GetGmInfo(templete, sb, resp.NickName, resp.Problem_desc, resp.Problem_reply);
                }
            }

            // A list response replaces the whole label instead of prepending to it.
            labelInfo.text = sb.ToString();

            NGUITools.AddWidgetCollider(labelInfo.gameObject);
        }
    }

    private void GetGmInfo(string temps, StringBuilder sb, string playerName, string playerDesc, string gmReply)
    {
        string content = temps.Replace("#", playerName);
        content = content.Replace("$", playerDesc);
        content = content.Replace("%", "游戏客服：");
        content = content.Replace("&", gmReply);

        sb.Append(content);
    }

}

/*
 * Shows one arena ranking row and handles its challenge and profile buttons. Assigning Response
 * only stores the data. SetPlayerInfo stores it and refreshes the labels and background colour,
 * which is also recorded in officialColor.
 */
using UnityEngine;
using System;

public class ArenaPlayerInfoScript : MonoBehaviour {
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel labelRank;//排名
    public UILabel labelOfficel;//官衔

    public UISprite spriteHeadIcon;
    public UISlicedSprite spriteBackground;

    private com.think.messages.PlayerInfoResponse response;
    public com.think.messages.PlayerInfoResponse Response {
        get { return response; }
        set { response = value; }
    }

    public UnityEngine.Color officialColor { get; set; }

    /// <summary>
    /// Unlike the Response setter, this entry point redraws the row.
    /// </summary>
    public void SetPlayerInfo(com.think.messages.PlayerInfoResponse resp,Color color)
    {
        response = resp;
        Init(color);
    }

	public void Init (Color color) {
        labelName.text = response.Name;
        labelLevel.text = response.Lvl + "级";
        labelRank.text = System.Convert.ToString(response.Ranking_id);
        Utils.ChangeGeneralSpriteIcon(spriteHeadIcon, System.Convert.ToString(response.Icon));
        labelOfficel.text = response.Official;
        spriteBackground.color = color;
        officialColor = color;
	}

    private void OnPressFight()
    {
        if (response == null)
        {
            return;
        }

      

        // Remaining challenges are checked before the self check, so with zero left even the
        // player's own row shows the membership tip.
        int challengeNumber = System.Convert.ToInt32(com.think.data.cache.player.PlayerManager.instance.GetProperty(com.think.data.cache.player.Property.challenge_num));
        if (challengeNumber == 0)
        {
            SceneManager.Instance.AddTips("提高会员等级可以增加挑战次数");
            return;
        }

        // Player ids from PlayerManager are read as objects and converted to int before comparing.
        if (response.User_id == System.Convert.ToInt32(com.think.data.cache.player.PlayerManager.instance.GetProperty(com.think.data.cache.player.Property.user_id)))
        {
            SceneManager.Instance.AddTips("不能挑战自己");
            return;
        }

        // 发送挑战请求 挑战类型(0 挑战掠夺 1:挑战竞技 3 挑战英雄 50000:挑战BOSS ) // 挑战对方用户Id 挑战对方排名
        RequestFactory.SendRankingRequest((byte)RankingType.Challenge_Rank,response.User_id,response.Ranking_id);
    }

    //查看玩家信息
    private void OnPressGeneralInfo()
    {
        // Pressing the player's own row does nothing; otherwise the profile scene is loaded and
        // given the target id.
        if (response.User_id == com.think.data.cache.player.PlayerManager.instance.Player_UserId)
        {
            return;
        }
        PlayerViewer p = SceneManager.Instance.loadScene<PlayerViewer>((int)Map.PlayerInfoView);//玩家信息界面
        p.UserID = response.User_id;
    }
}

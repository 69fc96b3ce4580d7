/*
 * Fills one row of a kill-count ranking from a KillNumRankResponse: rank, kill count, user name
 * and a faction name for Clan 1 to 3. It also lets the caller set the row's background color.
 */
using UnityEngine;
using com.think.messages;

public class SkillNumItem : MonoBehaviour {
	public UILabel[] labelRanks;
	public UISprite spriteBackground;

	private int userId=0;
	com.think.messages.KillNumRankResponse response=null;

	public com.think.messages.KillNumRankResponse Response
	{
		set
		{
			response =value;
			userId = this.response.UserId;
			labelRanks[0].text = System.Convert.ToString(this.response.Rank);
			labelRanks[1].text = this.response.KillNum.ToString();
			labelRanks[2].text = this.response.UserName;
			// A Clan value outside 1 to 3 leaves labelRanks[3] with its previous text.
			if(this.response.Clan == 1)
			{
				labelRanks[3].text = "魏";
			}else if(this.response.Clan == 2)
			{
				labelRanks[3].text = "蜀";
			}else if(this.response.Clan == 3)
			{
				labelRanks[3].text = "吴";	
			};
		}
	}

	public Color BackgroundColor
	{
		set
		{
			spriteBackground.color = value;
		}
	}

	void OnSelection()
	{}
}

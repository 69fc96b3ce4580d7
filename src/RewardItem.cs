/*
 * Shows one reward. Type 0 uses the response Icon as the sprite name, and any other type indexes
 * Param.SOURCE_ICON at Type - 1, so Type 3 reads index 2. The count label appears only when Num is
 * above 1.
 */
using UnityEngine;
using System;

using com.think.messages;

public class RewardItem : MonoBehaviour {

	public UISprite spriteRewardItem;
	public UILabel labelNum;

	public ResourceResponse Response{

		set{
			
			ResourceResponse response = value;

			if (response.Type == 0) {
				spriteRewardItem.spriteName = string.Empty + response.Icon;
			} else {
				spriteRewardItem.spriteName = Param.SOURCE_ICON[response.Type - 1];
			}

			if (response.Num > 1) {
				labelNum.text = "+" + response.Num;
				Utils.SetActive (labelNum.gameObject,true);
			}
		}
	}
}

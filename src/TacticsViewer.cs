/*
 * Fills the tactics panel from a general response. Null hides the arrow, both item viewers, the
 * name, info and icon, and clears the soldier viewer; otherwise each part is shown and filled from
 * the response.
 */
using UnityEngine;
using com.think.messages;
using System;

/// 战法显示器。
public class TacticsViewer : MonoBehaviour
{	
	/// 攻击战法显示器。
	public TacticsItemViewer attacker;
	
	/// 防御战法显示器。
	public TacticsItemViewer defender;
	
	/// 箭头指示。
	public UISprite spriteArrow;
	
	/// 兵种战法的属性。
	public GeneralSoliderViewScript soliderViewer;
	
	/// 战法的名称。
	public UILabel tacticsName;
	
	/// 战法的介绍。
	public UILabel tacticsInfo;
	
	/// 战法图标。
	public UISprite spriteTacticsIcon;
	
	/// 设置战法类型。
	public GeneralResponse Response
	{
		set
		{
			Init(value);
		}
	}
	
	// 初始显示战法。
	private void Init(GeneralResponse response)
	{
		if (response == null)
		{
			// 隐藏箭头和战法显示器。
			Utils.SetActive(spriteArrow.gameObject, false);
			Utils.SetActive(attacker.gameObject, false);
			Utils.SetActive(defender.gameObject, false);
			Utils.SetActive(tacticsName.gameObject, false);
        	Utils.SetActive(tacticsInfo.gameObject, false);
        	Utils.SetActive(spriteTacticsIcon.gameObject, false);
			
			// 隐藏武将的属性。
			if (soliderViewer)
			{
				soliderViewer.Response = null;
			}
		}
		else
		{
			Utils.SetActive(spriteArrow.gameObject, true);
			if (soliderViewer)
			{
				soliderViewer.Response = response;
			}
			if (response.Attack_type2 > 0)
			{
			}
			else
			{
				Utils.SetActive(attacker.gameObject, false);
			}
			
			if (response.Attack_type > 0)
			{
				Utils.SetActive(defender.gameObject, true);
				// Item kinds start at 0, so Attack_type 1 maps to kind 0 (FM) and Attack_type 4 to
				// kind 3 (ALL).
				defender.Kind = (byte)(response.Attack_type - 1);
			}
			else
			{
				Utils.SetActive(defender.gameObject, false);
			}
			
			// Optional parts are tested with Unity's object-to-bool conversion, so unassigned
			// references are skipped.
			if (tacticsName)
			{
				Utils.SetActive(tacticsName.gameObject, true);
				tacticsName.text = response.TacticsName;
			}
			
			if (tacticsInfo)
			{
				Utils.SetActive(tacticsInfo.gameObject, true);
				tacticsInfo.text = response.Short_desc;
			}
			
			if (spriteTacticsIcon)
			{
				Utils.SetActive(spriteTacticsIcon.gameObject, true);
				// The icon's sprite name is the numeric icon value written as text.
				spriteTacticsIcon.spriteName = Convert.ToString(response.Tactics_icon);
			}
		}
	}
}

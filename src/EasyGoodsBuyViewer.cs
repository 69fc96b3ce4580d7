/*
 * Fills a purchase panel with a title, name, icon, description, per-option prices and buy counts,
 * then points each buy button at a caller-supplied receiver and method. Each single widget is
 * written only when it is assigned, and each array is filled only when its length matches the data
 * array it shows.
 */
using com.think.manager.dialog;
using com.think.messages;
using com.think.data.cache.item;
using UnityEngine;

public class EasyGoodsBuyViewer : SceneViewer 
{
	/// <summary>
	/// 标题
	/// </summary>
	public UILabel labelTitle; 

	/// <summary>
	/// 名称
	/// </summary>
	public UILabel labelName;

	/// <summary>
	/// 图片
	/// </summary>
	public UISprite spriteIcon;

	/// <summary>
	/// 简介
	/// </summary>
	public UILabel labelIntroduce;

	/// <summary>
	/// 价格
	/// </summary>
	public UILabel[] labelPrice;

	/// <summary>
	/// 购买数量
	/// </summary>
	public UILabel[] labelBuyNum;

	/// <summary>
	/// 购买按钮
	/// </summary>
	public UIButtonEventScript[] buttonBuyList;


	public void SetInfo(string m_title, string m_icon, string m_name, string m_introduce,
						int[] m_price, string m_price_unit,
						int[] m_buycount, string m_buycount_unit,
						GameObject m_control, string m_function_name)
	{
		if (labelTitle != null)
		{
			labelTitle.text = m_title;
		}

		if (labelName != null)
		{
			labelName.text = m_name;
		}

		if (spriteIcon != null)
		{
			spriteIcon.spriteName = m_icon;
		}

		if (labelIntroduce != null)
		{
			labelIntroduce.text = m_introduce;
		}

		// A length mismatch skips every price label rather than filling part of them; price 10
		// with unit U gives "10U".
		if (labelPrice != null && m_price != null && labelPrice.Length == m_price.Length)
		{
			for (int i = 0; i < labelPrice.Length; i++)
			{
				labelPrice[i].text = m_price[i].ToString() + m_price_unit;
			}
		}

		if (labelBuyNum != null && m_buycount != null && labelBuyNum.Length == m_buycount.Length)
		{
			for (int i = 0; i < labelBuyNum.Length; i++)
			{
				labelBuyNum[i].text = "购买" + m_buycount[i].ToString() + m_buycount_unit;
			}
		}

		if (m_control != null && buttonBuyList != null && m_price != null && m_price.Length == buttonBuyList.Length)
		{
			for (int i = 0; i < buttonBuyList.Length; i++)
			{
				buttonBuyList[i].receiver = m_control;
				buttonBuyList[i].functionName = m_function_name;
				// Button keys are 1-based, so the receiver learns which option was pressed: the
				// second button reports 2.
				buttonBuyList[i].keyEvent = (i+1);
			}
		}
	}
}

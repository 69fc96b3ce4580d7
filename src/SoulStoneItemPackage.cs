/*
 * Package cell for soul stones; SoulStoneItem checks for this component to tell cells from equip
 * slots.
 */
using System;
using com.think.messages;
using com.think.manager.dialog;
using com.think.data.cache.item;
using com.think.data.cache.player;
using UnityEngine;
/// <summary>
/// 魂石背包格子。
/// </summary>
public class SoulStoneItemPackage : BaseItem
{
	public int Index = 0;
}

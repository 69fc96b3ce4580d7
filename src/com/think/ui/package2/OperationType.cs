/*
 * Numbers eight item actions as values 1 to 8: open box, wear, take off, discard, strengthen,
 * replace, and two purchase kinds.
 */
using com.think.helper;
using com.think.messages;
using com.think.manager;
using com.think.store;
using ThinkStore;
using com.think.core;
using com.think.data;

namespace com.think.ui.package2
{
    public enum OperationType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no action.
        /// </summary>
        Event_Use=1, // 打开宝盒
        Event_Wear = 2, // 穿戴
        Event_Off = 3,	// 脱下
        Event_Del = 4,	// 丢弃
        Event_Up = 5,	// 强化
        Event_Replace = 6,	// 替换
        Event_Buy = 7,	// 购买
        Event_Buy2 = 8,	// 购买

    }
}

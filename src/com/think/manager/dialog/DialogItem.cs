/*
 * Describes one item for noticeView.OpenDialog, with an optional receiver and method names for its
 * buttons.
 */
using UnityEngine;

namespace com.think.manager.dialog
{
    /// <summary>
    /// 一个要显示的对话框或公告。
    /// </summary>
    public class DialogItem
    {
        public DialogType dialogType = DialogType.Dialog;

        public string content;

        /// <summary>
        /// 确认后回发的请求类型
        /// </summary>
        public int requestType;

        /// <summary>
        /// DialogManager sets 1 for confirmations from the server and leaves 0 otherwise.
        /// </summary>
        public byte confirmType;

        /// <summary>
        /// 按钮事件的接收者和方法名
        /// </summary>
        public GameObject receiver;

        public string applyFunctionName;

        public string cancelFunctionName;
    }
}

/*
 * Shows dialogs through SceneManager's noticeView, or caches them while that view is missing,
 * dialogs are skipped or ISceneManager reports loading. show decides per item: shown at once when
 * canShow allows, otherwise queued in notices for notice and trumpet types and in dialogs for the
 * rest, with a flag raised on SceneManager. pop and popNotice later show their queue in order, but
 * only when canShow allows; otherwise the items stay cached.
 */
using System.Collections.Generic;
using com.think.manager;
using com.think.messages;
using UnityEngine;

namespace com.think.manager.dialog
{
    /// <summary>
    /// 打开对话框和公告；加载画面打开或跳过对话框期间先暂存，之后再弹出。
    /// </summary>
    public class DialogManager
    {
        private DialogManager() { }

        public static readonly DialogManager instance = new DialogManager();

        private List<DialogItem> dialogs = new List<DialogItem>();
        private List<DialogItem> notices = new List<DialogItem>();

        public void OpenDialog(string content)
        {
            // A plain dialog with no receiver or callback names.
            OpenDialog(content, null, null, null);
        }

        public void OpenDialog(string content, GameObject receiver, string applyFunctionName, string cancelFunctionName)
        {
            DialogItem item = new DialogItem();
            item.dialogType = DialogType.Dialog;
            item.content = content;
            item.receiver = receiver;
            item.applyFunctionName = applyFunctionName;
            item.cancelFunctionName = cancelFunctionName;
            show(item);
        }

        public void OpenMessage(string content, GameObject receiver)
        {
            DialogItem item = new DialogItem();
            item.dialogType = DialogType.Message;
            item.content = content;
            item.receiver = receiver;
            show(item);
        }

        public WarningResponse Warning
        {
            set
            {
                DialogItem item = new DialogItem();
                item.dialogType = DialogType.Tip;
                item.content = value.WarningContent;
                show(item);
            }
        }

        public ConfirmmationResponse Confirm
        {
            set
            {
                DialogItem item = new DialogItem();
                item.dialogType = DialogType.Dialog;
                item.content = value.Content;
                // The server's Type is kept as the request type for the answer; confirmType 1 sets
                // it apart from locally opened dialogs.
                item.requestType = value.Type;
                item.confirmType = 1;
                show(item);
            }
        }

        /// <summary>
        /// 弹出暂存的对话框
        /// </summary>
        public void pop()
        {
            popList(dialogs);
        }

        /// <summary>
        /// 弹出暂存的公告
        /// </summary>
        public void popNotice()
        {
            popList(notices);
        }

        private void popList(List<DialogItem> list)
        {
            if (!canShow())
            {
                return;
            }
            // The list is copied and cleared first, so an item queued while OpenDialog runs waits
            // for a later pop instead of changing this loop.
            DialogItem[] copy = list.ToArray();
            list.Clear();
            for (int i = 0; i < copy.Length; i++)
            {
                SceneManager.Instance.noticeView.OpenDialog(copy[i]);
            }
        }

        private void show(DialogItem item)
        {
            if (canShow())
            {
                SceneManager.Instance.noticeView.OpenDialog(item);
                return;
            }
            // Notice and trumpet types wait for popNotice; every other type, tips and messages
            // included, waits for pop.
            if (item.dialogType == DialogType.Notice || item.dialogType == DialogType.Trumpet || item.dialogType == DialogType.TrumpetCountry)
            {
                notices.Add(item);
            }
            else
            {
                dialogs.Add(item);
            }
            // With no SceneManager the flag cannot be raised; the item stays cached until pop or
            // popNotice is called.
            if (SceneManager.Instance != null)
            {
                SceneManager.Instance.IsCallbackDialogManagerByLoaded = true;
            }
        }

        private bool canShow()
        {
            SceneManager sm = SceneManager.Instance;
            // All must hold: a SceneManager with a noticeView, dialogs not skipped, and no loading
            // screen.
            return sm != null && sm.noticeView != null && !sm.IsSkipDialog && !ISceneManager.Instance.IsLoading;
        }
    }
}

/*
 * Chat screen for one channel at a time. Switching tabs or enabling the screen clears the grid and
 * re-registers with ChatManager, which then feeds messages through UpdateChat, one label row each.
 * OnSend posts the input text to the current channel and then clears the input.
 */
using UnityEngine;
using com.think.messages;
using com.think.manager.chat;

/// <summary>
/// 聊天界面：所选频道（页）的消息，输入后发送。
/// </summary>
public class ChatView : SceneViewer, IChatUpdater
{
    public UIGrid grid;
    public GameObject prefabChat;
    public UIInput inputChat;

    private byte chatType = (byte)ChatType.World;

    protected override void _OnEable()
    {
        base._OnEable();
        ShowChats();
    }

    // 界面框架沿用时选中的页不再发 OnSwitch：开始时按当前页显示
    protected override void _OnStart()
    {
        base._OnStart();
        OnSwitch(GetComponentView<FrameWorkViewScript>().NaviIndex);
    }

    protected override void _OnDisable()
    {
        base._OnDisable();
        // Unregistering on disable stops UpdateChat from running while the screen is hidden.
        ChatManager.instance.unregist(this);
    }

    // 页：世界、国家、私聊、广播
    protected override void OnSwitch(int index)
    {
        // Tab indexes start at 0 and channel numbers start at 1: tab 0 gives 1 and tab 3 gives 4.
        chatType = (byte)(index + 1);
        ShowChats();
    }

    // 重新登记：ChatManager 把本频道已收到的消息再发过来
    private void ShowChats()
    {
        ChatManager.instance.unregist(this);
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
        ChatManager.instance.regist(this, true);
    }

    public byte getChatType()
    {
        return chatType;
    }

    public void UpdateChat(ChatResponse response)
    {
        UILabel label = Utils.getInst(grid.gameObject, prefabChat).GetComponent<UILabel>();
        label.text = response.Content;
        grid.repositionNow = true;
    }

    private void OnSend()
    {
        RequestFactory.sendChatRequest(chatType, string.Empty, inputChat.text);
        inputChat.text = string.Empty;
    }
}

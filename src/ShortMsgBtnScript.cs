/*
 * Shows a badge with the number of new user messages on a button, and opens the chat view when the
 * button is clicked. Start hooks up the click and registers the component with MessageManager for
 * user-type messages, and OnDestroy unregisters it. Each new message raises the count and shows
 * the badge. OnMessageCountDelete lowers the count and hides the badge once it reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.manager.message;


public class ShortMsgBtnScript : MonoBehaviour, MessageListener
{
    public static ShortMsgBtnScript instance;

    /// <summary>
    /// True only between Awake and OnDestroy, while a live instance is stored.
    /// </summary>
    public static bool Exit
    {
        get
        {
            return instance != null;
        }
    }
    public UILabel mMsgCnt;
    private int MessageCount = 0;

    List<MessageItem> msgs = new List<MessageItem>();
    private void Awake()
    {
        instance = this;
        
    }
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnFunction;
        clear();

        MessageManager.instance.regist(this);
    }

    void OnDestroy()
    {
        MessageManager.instance.unregist(this);
        instance = null;
    }

    private void clear()
    {
        msgs.Clear();
        mMsgCnt.text = "";
        mMsgCnt.transform.parent.gameObject.SetActive(false);
    }

    public MessageType getMessageType()
    {
        return MessageType.User;
    }

    public void OnMessage(MessageItem message)
    {
        // A message already in msgs (compared with ==) returns early, so delivering it again does
        // not raise the count.
        foreach (var item in msgs)
        {
            if (item == message)
            {
                return;
            }
        }
        MessageCount++;
        msgs.Add(message);
        mMsgCnt.text = MessageCount.ToString();
        mMsgCnt.transform.parent.gameObject.SetActive(true);
    }

    void OnFunction(GameObject go)
    {
        SceneManager.Instance.loadScene(SceneType.ChatView);
    }

	public void OnMessageCountDelete()
	{
		MessageCount--;
		mMsgCnt.text = MessageCount.ToString();
		// Example: a count of 1 drops to 0, so the label is blanked and the badge's parent object
		// is hidden.
		if(MessageCount<=0)
		{
            mMsgCnt.text = "";
			mMsgCnt.transform.parent.gameObject.SetActive(false);
		}
	}
}

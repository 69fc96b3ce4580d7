/*
 * Result screen for a knockout round. On start it takes the weed-out response held statically by
 * CrossServerWar2ViewScript and fills three result items from it. Instance is set on awake and
 * cleared on destroy, so Exit reports whether the screen is alive.
 */
using UnityEngine;
using com.think.messages;
using com.think.data.cache.player;

public class CrossServerWar6ViewScript : SceneViewer
{
    public static CrossServerWar6ViewScript Instance;//使用单例模式
    NewCrossServerKingsFightWeedOutResultResponse response;
    public static bool Exit { get { return Instance != null; } }
    public NewCrossServerKingsFightWeedOutResultResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            Init();
        }
    }

    public CSResultItem[] mCSResultItems;
    public GameObject mBtnBack;

    protected override void _OnAwake()
    {
        base._OnAwake();
        Instance = this;
    }


    protected override void _OnStart() //相当于 这个界面构造方法
    {
        base._OnStart();
        Response = CrossServerWar2ViewScript.weedOutResponse;
    }

    private void Init()
    {
        UIEventListener.Get(mBtnBack).onClick = OnClickEixt;
        // Expects at least three entries in ListFightLog and three items in mCSResultItems. Slot i
        // gets log entry i.
        for (int i = 0; i < 3; i++)
        {
            mCSResultItems[i].Response = response.ListFightLog[i];
        }
    }

    void OnClickEixt(GameObject go)
    {
        OnBack();
    }

    protected override void _OnDestroy()
    {
        base._OnDestroy();
        Instance = null;
    }
}

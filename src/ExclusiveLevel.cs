/*
 * Hosts an exclusive-level map view. Assigning a DoorsMapResponse swaps in the route prefab that
 * matches response.Route and hands the response to it, and sweep results are forwarded to that
 * same route. While enabled, the view listens for token changes to keep the token label current
 * and for two close events. Instance is set on awake and cleared on destroy, so Exit tells other
 * code whether the view is open.
 */
using UnityEngine;
using com.think.data.cache.player;
using com.think.messages;
using System;

public class ExclusiveLevel : SceneViewer ,PlayerPropertyUpdater
{
    public GameObject[] mlevelroutes;
    public GameObject mAnchor;

    public UILabel mLblCurrentLevel;
    public UILabel mLblCurrentToken;

    public static ExclusiveLevel Instance = null;

    public static bool Exit { get { return Instance != null; } }

    /// <summary>
    /// The single route instance currently shown. Init destroys it before creating the next one.
    /// </summary>
    GameObject mCurrentRoute;
    public GameObject mBtnReset;
    public GameObject mBtnSaoDang;

    protected override void _OnAwake()
    {
        Instance = this;
        base._OnAwake();
    }

    protected override void _OnEable()
    {
        base._OnEable();


        EventHander.RegisterVoidFun("ExclusiveLevelCloseOtherWnd", OnClose);
        PlayerManager.instance.Regist(Property.token, this, true);
        EventHander.RegisterVoidFun("PackageViewScriptCloseOtherWnd", OnClose);
    }

    protected override void _OnDisable()
    {
        PlayerManager.instance.Unregist(Property.token, this);

        base._OnDisable();
    }

    public void UpdatePlayerProperty(Property p, System.Object value)
    {
        if (p == Property.token)
        {
            int token = System.Convert.ToInt32(value);
            mLblCurrentToken.text = token.ToString();
        }
    }

    protected override void _OnDestroy()
    {
        Instance = null;
        base._OnDestroy();
    }

    private DoorsMapResponse response;

    public DoorsMapResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            Init();
        }
    }

    public DoorsSweepResponse DsResponse
    {
        set
        {
            // Sweep results that arrive before any map response are dropped.
            if (mCurrentRoute)
            {
                mCurrentRoute.GetComponent<ExclusiveLevelRouteItem>().DsResponse = value;
            }
        }
    }

    private void Init()
    {
        if (response == null)
        {
            return;
        }
        if (mCurrentRoute != null)
        {
            // DestroyImmediate removes the old route at once, so only one route sits under
            // mAnchor.
            DestroyImmediate(mCurrentRoute);
            mCurrentRoute = null;
        }
        // Route is 1-based: Route 1 picks mlevelroutes[0] and Route 3 picks mlevelroutes[2].
        mCurrentRoute = Utils.getInst(mAnchor, mlevelroutes[response.Route - 1]);
        mCurrentRoute.GetComponent<ExclusiveLevelRouteItem>().Response = response;
        ChangeChapter(response.Chapter);
    }

    public void ChangeChapter(int chapter)
    {
        mLblCurrentLevel.text = chapter.ToString();
    }

    private void SendRequest(int id) //1挑战  2 扫荡
    {
        RequestFactory.SendDoorsRequest((byte)id);
    }
    /// <summary>
    /// 切换按键显示
    /// </summary>
    public void SetBtnAble(bool able)
    {
        mBtnReset.SetActive(able);
        mBtnSaoDang.SetActive(able);
    }
}

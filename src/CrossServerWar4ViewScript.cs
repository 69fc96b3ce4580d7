/*
 * Shows a cross-server ranking screen with two tabs: a score list and a fight-record list.
 * Assigning ScoreResponse builds both lists from one message and fills the player's own summary
 * row, and assigning LogResponse appends one more record. The index field tracks the active tab
 * and decides which background sprite, list parent and labels are visible. Leaving the screen
 * reactivates another scene viewer before going back.
 */
using com.think.data.cache.player;
using com.think.messages;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CrossServerWar4ViewScript : SceneViewer
{
    public UIGrid mGriScoreList;
    public UIGrid mGriResultList;
    public GameObject mBtnBack;
    public GameObject mBtnScoreView;
    public GameObject mBtnRecordView;

    public GameObject mPreKuaFuPlayerGrade;
    public GameObject mPreKuaFuPlayerResult;
    public UISprite[] mSprSelectBg;

    public UIDraggablePanel mDragScoreList;
    public UIDraggablePanel mDragResultList;

    public GameObject mLbl;
    public GameObject mLblTip;
    public UILabel[] mSelfInfo;

    /// <summary>
    /// Active tab, 0 for the score list and 1 for the record list. It is also the slot in
    /// mSprSelectBg that holds the highlight sprite.
    /// </summary>
    private int index;
    private NewCrossScoreRankResponse scoreResponse;

    public NewCrossScoreRankResponse ScoreResponse
    {
        get { return scoreResponse; }
        set
        {
            scoreResponse = value;
            Init();
        }
    }

    private NewCrossPlayerFightLogResponse logResponse;

    public NewCrossPlayerFightLogResponse LogResponse
    {
        get { return logResponse; }
        set
        {
            logResponse = value;
            // Each assignment instantiates a new result row under the grid and does not remove
            // older ones, so records accumulate. Reposition then lays all the rows out again.
            var tempItem = Utils.getInst(mGriResultList.gameObject, mPreKuaFuPlayerResult).GetComponent<CSKuaFuPlayerResultItem>();
            tempItem.Response = value;
            mGriResultList.Reposition();
        }
    }

    protected override void _OnAwake()
    {
        base._OnAwake();
        // The screen starts on the score tab, so only slot 0 gets the highlight sprite here.
        index = 0;
        mSprSelectBg[index].spriteName = "10099";
        UIEventListener.Get(mBtnBack).onClick = OnClickEixt;
        UIEventListener.Get(mBtnRecordView).onClick = OnClickShowRecordView;
        UIEventListener.Get(mBtnScoreView).onClick = OnClickShowScoreView;
    }
    private void Init()
    {
        List<NewCrossWeedOutScoreRankPlayerResponse> tempList = scoreResponse.PlayerRankList;
        for (int i = 0; i < tempList.Count; i++)
        {
            var tempItem = Utils.getInst(mGriScoreList.gameObject, mPreKuaFuPlayerGrade).GetComponent<CSkuaFuPlayerGradeItem>();
            tempItem.Response = tempList[i];
            // Rows at positions 0 to 15, the first sixteen in list order, are flagged. The
            // player's own summary turns green only inside that range, so i = 15 is green and i =
            // 16 is not.
            if (i < 16)
            {
                tempItem.isSixteen = true;
            }
            // The player's id is read from the property cache and compared with User_id. The
            // matching row fills the four summary labels in the order ranking, name, score,
            // WheelNum.
            long longid = Convert.ToInt64(PlayerManager.instance.GetProperty(Property.user_long_id));
            if (tempList[i].User_id == longid)
            {
                if (i < 16)
                    SetSelfColor(Color.green);
                mSelfInfo[0].text = tempList[i].Ranking.ToString();
                mSelfInfo[1].text = tempList[i].UserName.ToString();
                mSelfInfo[2].text = tempList[i].Score.ToString();
                mSelfInfo[3].text = tempList[i].WheelNum.ToString();
            }
        }
        mGriScoreList.Reposition();
        mDragScoreList.ResetPosition();

        List<NewCrossPlayerFightLogResponse> tempList2 = scoreResponse.LogList;
        tempList2.ForEach((o) =>
        {
            var tempItem = Utils.getInst(mGriResultList.gameObject, mPreKuaFuPlayerResult).GetComponent<CSKuaFuPlayerResultItem>();
            tempItem.Response = o;
        });
        mGriResultList.Reposition();
        mDragResultList.ResetPosition();
        // The record list is filled now, but its panel starts hidden to match the score tab that
        // _OnAwake selects.
        mDragResultList.gameObject.SetActive(false);
    }

    void OnClickEixt(GameObject go)
    {
        // Reactivates the viewer registered under 60612, if it exists, before OnBack closes this
        // one.
        SceneViewer v = SceneManager.Instance.getSceneViewer(60612);
        if (v != null)
            Utils.SetActive(v.gameObject, true);
        OnBack();
    }

    private void OnClickShowScoreView(GameObject go)
    {
        // Returning early when this tab is already active keeps the sprite swap from running
        // twice.
        if (index == 0) return;
        mSprSelectBg[index].spriteName = "10098";
        index = 0;
        mSprSelectBg[index].spriteName = "10099";
        mGriScoreList.transform.parent.gameObject.SetActive(true);
        mGriResultList.transform.parent.gameObject.SetActive(false);
        mLbl.SetActive(true);
        mLblTip.SetActive(true);
    }

    private void OnClickShowRecordView(GameObject go)
    {
        if (index == 1) return;
        mSprSelectBg[index].spriteName = "10098";
        index = 1;
        mSprSelectBg[index].spriteName = "10099";
        mGriScoreList.transform.parent.gameObject.SetActive(false);
        mGriResultList.transform.parent.gameObject.SetActive(true);
        mLbl.SetActive(false);
        mLblTip.SetActive(false);
    }

    private void SetSelfColor(Color color)
    {
        for (int i = 0; i < mSelfInfo.Length; i++)
        {
            mSelfInfo[i].color = color;
        }
    }
}

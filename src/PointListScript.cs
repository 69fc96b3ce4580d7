/*
 * Shows the points of one dungeon map as a horizontal row, built in a timed sequence. Setting
 * MapId fills the two name labels and starts tweens. StartMoveName requests the map's data and
 * slides the labels into place. The list is rebuilt only once both the name move has ended and the
 * reply has been set through Response. UpdateDungeonPoint clears the old row and tweens the
 * background; OnListRemoveEnd then adds one point every 0.05s through AddPoint and finally picks
 * the point to highlight. Box-type entries become the reward box, whose detail popup and blinking
 * tip are handled here too.
 */
using com.think.data.prefab;
using com.think.messages;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PointListScript : MonoBehaviour
{
    public UIGrid grid;
    public UILabel[] labelMapName;
    public FunctionNotify objRewardBox;
    public DungeonMapViewScript MParnt;
    public GameObject objFire;
    public UIPanel panelPoint;
    public TweenRotation tweenBoxTip;

    public Transform[] tranMapName;
    private int mapId;
    private bool isMapNameMove;
    public ActiveTweenGroup[] activeTween;
    public TweenPosition tweenBackgroundMove;
    public PointRewardScript pointReward;
    private bool selectionCurrentDungeon;

    internal int MapId
    {
        set
        {
            mapId = value;
            // mapId is 1-based. The first character goes to label 0 and the next one or two to
            // label 1, so a three-character name "ABC" gives "A" and "BC", and "AB" gives "A" and
            // "B"; the name needs at least two characters.
            string name = Param.countyIntroduceName[mapId - 1];
            char[] charName = name.ToCharArray();
            labelMapName[0].text = "" + charName[0];
            labelMapName[1].text = charName.Length > 2 ? "" + charName[1] + "" + charName[2] : "" + charName[1];
            activeTween[0].enabled = true;
            activeTween[1].enabled = true;
        }
    }

    #region MyRegion
    private void StartMoveName()
    {
        RequestFactory.sendDungeonRequest(0, mapId, 0, 0, false, 0);
        AddMapNameMove(labelMapName[0].gameObject, tranMapName[0], null, string.Empty);
        // Only the second label's tween gets a receiver, so EndMoveName fires once per move.
        AddMapNameMove(labelMapName[1].gameObject, tranMapName[1], gameObject, "EndMoveName");
    }

    private void AddMapNameMove(GameObject target, Transform to, GameObject eventReceiver, string callWhenFinished)
    {
        // New tween components are added on every call, each running 0.3s toward the target
        // position and a scale of 32.
        TweenPosition tp = target.AddComponent<TweenPosition>();
        tp.from = tp.transform.localPosition;
        tp.to = to.localPosition;
        tp.eventReceiver = eventReceiver;
        tp.callWhenFinished = callWhenFinished;
        tp.duration = 0.3f;
        TweenScale ts = target.AddComponent<TweenScale>();
        ts.from = tp.transform.localScale;
        ts.to = new Vector3(32, 32, 1);
        ts.duration = 0.3f;
    }

    private void EndMoveName(TweenPosition tp)
    {
        isMapNameMove = true;
        if (response != null)
        {
            UpdateDungeonPoint();
        }
    }
    #endregion

    private int taskTargetId = -1;

    public void SetTask(int _mapId, int dungeonId)
    {
        // taskTargetId has to be set before MapId, because setting MapId starts the sequence that
        // reads it.
        taskTargetId = dungeonId;
        MapId = _mapId;
    }

    public DungeonModelResponse CurrentMapMode
    {
        get;
        set;
    }

    public DungeonModelResponse RewardBox
    {
        get;
        set;
    }

    private int currentFightIndex = -1;

    private DungeonMapResponse response;

    internal DungeonMapResponse Response
    {
        set
        {
            response = value;
            // Either this setter or EndMoveName triggers the rebuild, whichever happens second.
            if (isMapNameMove)
            {
                UpdateDungeonPoint();
            }
        }
    }

    private UnityEngine.Object oPoint;
    private int count;
    private int boxLightCount;
    private List<PointItemScript> pointLists;

    private void UpdateDungeonPoint()
    {
        if (pointLists == null)
        {
            pointLists = new List<PointItemScript>();
        }
        else
        {
            // On a rebuild the old items are destroyed right away and the selection state is
            // cleared, so AddPoint starts from scratch.
            foreach (var a in pointLists)
            {
                DestroyImmediate(a.gameObject);
            }
            pointLists.Clear();
            currentFightIndex = -1;
            selectionCurrentDungeon = false;
            CurrentMapMode = null;
        }

        Utils.SetActive(objRewardBox.gameObject, false);
        oPoint = PrefabComponentManager.instance.GetPrefabComponent(Param.DUNGEON_POINTITEM);
        // Only non-box entries take up a slot in the row, so boxes are not counted.
        int moveCount = response.DungeonModelResponseList.Count;
        foreach (var dm in response.DungeonModelResponseList)
        {
            if (dm.DungeonType == (byte)DungeonTypes.Box)
            {
                moveCount--;
            }
        }
        Vector3 vTo = Vector3.zero;
        // The row is shifted left by 150 per point beyond the visible width and is never shifted
        // right. For example, 3 points give -420, while 6 points give 30, which is clamped to 0.
        vTo.x = 150 * moveCount - 870;
        if (vTo.x > 0) vTo.x = 0;
        Vector3 vBoxTo = objRewardBox.transform.localPosition;
        // The box sits 620 to the right of the shifted origin, e.g. x = 200 when vTo.x is -420.
        vBoxTo.x = vTo.x + 620;
        objRewardBox.transform.localPosition = vBoxTo;
        tweenBackgroundMove.to = vTo;
        tweenBackgroundMove.Play(true);
    }

    private void OnListRemoveEnd(TweenPosition tw)
    {
        count = 0;
        // Points are added one per 0.05s tick, so the row appears to grow; AddPoint cancels itself
        // when done.
        InvokeRepeating("AddPoint", 0.05f, 0.05f);
    }

    private void AddPoint()
    {
        if (count < response.DungeonModelResponseList.Count)
        {
            AddPointItem(response.DungeonModelResponseList[count++]);
        }
        else
        {
            count = 0;
            CancelInvoke("AddPoint");
            vInit = Vector3.zero;
            // If nothing was marked, or the marked index points one past the last item, the first
            // point is selected. This assumes the map has at least one non-box entry.
            if (currentFightIndex == -1 || currentFightIndex == pointLists.Count)
            {
                if (CurrentMapMode == null)
                {
                    CurrentMapMode = response.DungeonModelResponseList[0];
                }
                pointLists[0].OnFight();
                pointLists[0].gameObject.GetComponent<UICheckbox>().isChecked = true;
            }
            else
            {
                // This step is skipped when AddPointItem already selected the in-progress dungeon.
                if (!selectionCurrentDungeon)
                {
                    pointLists[currentFightIndex].OnFight();
                    CurrentMapMode = pointLists[currentFightIndex].Response;
                    pointLists[currentFightIndex].gameObject.GetComponent<UICheckbox>().isChecked = true;
                }

                // Points beyond index 5 are scrolled into view at 150 per index. For example,
                // index 8 moves the panel to x = -450.
                if (currentFightIndex > 5)
                {
                    Vector3 vPos = Vector3.zero;
                    vPos.x = -(currentFightIndex - 5) * 150;
                    SpringPanel.Begin(panelPoint.gameObject, vPos, 15);
                }
            }
        }
    }

    private Vector3 vInit = Vector3.zero;
    private float waitTime = 0.4f;
    /// <summary>
    /// Blink timing for the reward tip: it pauses for waitTime and plays for runTime.
    /// </summary>
    private float runTime = 0.2f;

    private void AddPointItem(DungeonModelResponse dm)
    {
        // A box entry fills the reward box instead of adding a point and does not advance vInit.
        if (dm.DungeonType == (byte)DungeonTypes.Box)
        {
            RewardBox = dm;
            Utils.SetActive(objRewardBox.gameObject, true);
            pointReward.Response = dm.Resource;
            objRewardBox.FunctionId = 50104000 + dm.DungeonMapID;
        }
        else
        {
            PointItemScript dpc = Utils.getInst(grid.gameObject, oPoint).GetComponent<PointItemScript>();
            dpc.MParnt = MParnt;
            dpc.MParnt_ = this;
            dpc.Response = dm;
            // A task target's index is recorded before Add, so it equals the new item's position.
            if (dm.DungeonMapID == taskTargetId)
            {
                currentFightIndex = pointLists.Count;
            }
            pointLists.Add(dpc);
            UICheckbox uic = dpc.gameObject.GetComponent<UICheckbox>();
            if (uic)
            {
                uic.radioButtonRoot = gameObject.transform;
            }
            // With no task, a captured but fightable point marks the index after itself, which is
            // the next point; if it is the last one, AddPoint falls back to the first.
            if (dm.IsCanFight && dm.IsCapture && taskTargetId == -1)
            {
                currentFightIndex = pointLists.Count;
            }
            // The fightable, uncaptured point gets the fire marker. With no task it becomes the
            // selection and overrides the captured-point mark.
            if (dm.IsCanFight && !dm.IsCapture)
            {
                Utils.SetActive(objFire, true);
                objFire.transform.parent = dpc.gameObject.transform;
                objFire.transform.localPosition = Vector3.zero;
                dpc.OnFight();
                CurrentMapMode = dm;
                if (taskTargetId == -1)
                {
                    currentFightIndex = pointLists.Count - 1;
                    uic.isChecked = true;
                    selectionCurrentDungeon = true;
                }
            }
            dpc.transform.localPosition = vInit;
            // Points are spaced 132 apart from vInit, which AddPoint resets after each build.
            vInit.x += 132;
        }
    }

    public void DelReward()
    {
        RewardBox = null;
        Utils.SetActive(objRewardBox.gameObject, false);
    }

    internal void UpdateMapDungeonMode(DungeonModelResponse resp)
    {
        bool find = false;
        // The fire check runs after any replacement, so it sees the new data. The marker ends on
        // the last fightable, uncaptured point and is hidden if there is none.
        foreach (PointItemScript pis in pointLists)
        {
            if (pis.Response.DungeonMapID == resp.DungeonMapID)
            {
                byte type = pis.Response.DungeonType;
                pis.Response = resp;

                // A point that changes from Task to Common type is set to fight again.
                if (type == (byte)DungeonTypes.Task && resp.DungeonType == (byte)DungeonTypes.Common)
                {
                    pis.OnFight();
                }
            }
            if(pis.Response.IsCanFight && !pis.Response.IsCapture)
            {
                objFire.transform.parent = pis.gameObject.transform;
                objFire.transform.localPosition = Vector3.zero;
                find = true;
            }
        }
        if(RewardBox != null && RewardBox.DungeonMapID == resp.DungeonMapID)
        {
            RewardBox = resp;
            if (resp.IsCanReceiveAward)
            {
                tweenBoxTip.Play(true);
                // When the box becomes claimable, the blink loop in UpdateBoxRun starts.
                Invoke("UpdateBoxRun", runTime);
            }
        }
        if(!find)
        {
            Utils.SetActive(objFire, false);
        }
    }

    private void UpdateBoxRun()
    {
        if (Utils.IsActive(objRewardBox.gameObject))
        {
            // boxLightCount alternates between 1 and 0. On 1 the tip stops for 0.4s, and on 0 it
            // plays for 0.2s. The loop ends once the box is hidden.
            boxLightCount = (boxLightCount + 1) %2;
            if(boxLightCount == 1)
            {
                tweenBoxTip.enabled = false;
                Invoke("UpdateBoxRun", waitTime);
            }
            else
            {
                tweenBoxTip.Play(true);
                Invoke("UpdateBoxRun", runTime);
            }
        }
    }

    private void OnReward()
    {
        if (RewardBox != null)
        {
            if (RewardBox.IsCanReceiveAward)
            {
                // A claimable box sends a stage request, with checkLoading true unless the box is
                // Task type. Otherwise a tap only toggles the reward detail.
                SendDungeon((byte)DungeonTypes.Stage, RewardBox.DungeonId, 0, RewardBox.DungeonMapID, false, RewardBox.DungeonType != (byte)DungeonTypes.Task);
            }
            else
            {
                Utils.SetActive(pointReward.gameObject, !pointReward.gameObject.active);
            }
        }
    }
   

    private void OnBoxPress(GameObject o)
    {
        // Clearing the finish callback keeps a close started by an earlier release from hiding the
        // detail while it opens.
        pointReward.tweenScale.eventReceiver = null;
        pointReward.tweenScale.callWhenFinished = null;
        Utils.SetActive(pointReward.gameObject, true);
        pointReward.tweenScale.Play(true);
    }

    private void OnBoxRelease(GameObject o)
    {
        pointReward.tweenScale.eventReceiver = gameObject;
        pointReward.tweenScale.callWhenFinished = "EndCloseDetail";
        pointReward.tweenScale.Play(false);
    }

    private void EndCloseDetail()
    {
        Utils.SetActive(pointReward.gameObject, false);
    }




    public void SendDungeon(byte dungeonType, int dungeonId, int generalId, int dungeonMapID, bool ischecked, bool checkLoading)
    {
        // The ischecked and generalId arguments are not forwarded; fixed values false and 0 are
        // sent instead.
        RequestFactory.SendDungeonRequest(dungeonType, dungeonId, generalId, dungeonMapID, false, 0, checkLoading);
    }

    
}

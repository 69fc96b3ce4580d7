/*
 * Shows a batch of recruited generals in a grid, activates them one at a time on a timer, and
 * switches its action button depending on whether any generals are present. Init takes a
 * PlayerRecruitGeneralResponse and pushes its costs to the recruit scene viewer. It then either
 * keeps the existing items whose generals are still listed, or destroys the grid's items and
 * rebuilds them from the list. OnEnable and OnDisable toggle the sibling hideObjects in opposite
 * ways and move tf between two fixed positions. The button handlers send recruit requests through
 * RequestFactory or the GeneralRecruitViewScript viewer.
 */
using System;
using UnityEngine;
using com.think.messages;
using System.Collections.Generic;
using com.think.data.prefab;

public class GeneralFiveCountWin : MonoBehaviour
{
    public GameObject[] hideObjects;
    public Transform tf;
    public GameObject button;
    public UIGrid grid;
	
    /// <summary>
    /// Index of the next item in _generalRecruitItems that Turn will activate. Clear(list) resets
    /// it to 0.
    /// </summary>
    private int _idx;
    /// <summary>
    /// Position of tf while this window is enabled; _temp1 is its position after disable.
    /// </summary>
    private readonly Vector3 _temp = new Vector3(283f, 1000f);
    private readonly Vector3 _temp1 = new Vector3(283f, 233.3f);
	
    /// <summary>
    /// Items currently shown, in grid order. _generalRecruitItemsClear is scratch space for items
    /// being dropped and is emptied at the end of each Clear(list).
    /// </summary>
    private readonly List<GeneralRecruitItemScript> _generalRecruitItems = new List<GeneralRecruitItemScript>();
    private readonly List<GeneralRecruitItemScript>	_generalRecruitItemsClear = new List<GeneralRecruitItemScript>();
	
    private void OnEnable()
    {
        SetHideObject(false);
        tf.localPosition = _temp;
    }
    private void OnDisable()
    {
        SetHideObject(true);
        tf.localPosition = _temp1;
        // Disabling also resets GameCache.isClickFive.
        GameCache.isClickFive = false;
    }
    public void Init(PlayerRecruitGeneralResponse prgr)
    {
        if (prgr != null)
        {
            // Costs and the button are updated before the early return, so they refresh even when
            // the grid is kept.
            Consume(prgr.Refresh_consume, prgr.Refresh_gold);
            ButtonFunctionChange(prgr.GeneralList.Count > 0);
			
            // If any current item still matches a general in the new list, the grid is kept as is,
            // and no new items or Turn timer are started.
            if (Clear(prgr.GeneralList))
            {
                return;
            }
			
            // Reached only when Clear(list) found no surviving items, so the tracking list is
            // already empty. This destroys every item object still under the grid.
            Clear();

            for (int i = 0; i < prgr.GeneralList.Count; i++)
            {
                GeneralResponse response = prgr.GeneralList[i];
                // The prefab id is a base constant plus General_type, so each general type gets
                // its own item prefab.
                GameObject go = Utils.getInst(grid.gameObject, PrefabComponentManager.instance.GetPrefabComponent(Param.GENERAL_Recruit_ITEM_TRAIT1+response.General_type));
                GeneralRecruitItemScript script = go.GetComponent<GeneralRecruitItemScript>();
                script.MViewer = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
                script.General_Index = i;
                script.Response = response;
                script.IsActivite = false;

                // Slides each item to x = i * 215 over 0.3 s and keeps its current y, e.g. index 2
                // ends at x 430.
                TweenPosition.Begin(go, 0.3f, new Vector3(i * 215, go.transform.localPosition.y));

                _generalRecruitItems.Add(script);
            }

            // Turn first runs after 1 s and then every 0.5 s, activating one item per tick.
            InvokeRepeating("Turn", 1f, 0.5f);
        }
    }
    private void Turn()
    {
        // Cancelling here ends the repeat after the last item has been activated.
        if (_idx >= _generalRecruitItems.Count)
        {
            CancelInvoke("Turn");
            return;
        }

        _generalRecruitItems[_idx++].IsActivite = true;
    }
    private void Clear()
    {
        GeneralRecruitItemScript[] script = grid.GetComponentsInChildren<GeneralRecruitItemScript>();
        for (int i = 0; i < script.Length; i++)
        {
            DestroyImmediate(script[i].gameObject);
        }
    }
    /// <summary>
    /// Walks the current items against the new responses by General_id. A match advances i and
    /// resets the miss counter idx. A miss re-checks the same item until idx reaches 2, then queues
    /// it and moves on. Net effect: items whose id is still listed stay and all others are dropped.
    /// Example: items for ids 5 and 7 against a list holding only 7 leave just the item for 7.
    /// Dropped items are deactivated and their notifications hidden, but their GameObjects are not
    /// destroyed. Returns whether any item survived.
    /// </summary>
    private bool Clear(List<GeneralResponse> generalResponses)
    {
        int j = 0, idx = 0;
        for (int i = 0; i < _generalRecruitItems.Count;)
        {
            if (idx >= 2)
            {
                _generalRecruitItemsClear.Add(_generalRecruitItems[i++]);
                if (i >= _generalRecruitItems.Count)
                {
                    break;
                }
            }

            j = i;

            #region check response
            for (int m = 0; m < generalResponses.Count; m++)
            {
                if (_generalRecruitItems[i].Response.General_id == generalResponses[m].General_id)
                {
                    i++;
                    idx = 0;
                    break;
                }
            }
            #endregion
            if (j == i)
            {
                idx++;
            }
        }
        _idx = 0;
        foreach (GeneralRecruitItemScript item in _generalRecruitItemsClear)
        {
            _generalRecruitItems.Remove(item);
            item.IsActivite = false;
            Utils.SetActive(item.notifGeneralRecurit.gameObject, false);
            Utils.SetActive(item.notifGeneralLost.gameObject, false);
        }
        _generalRecruitItemsClear.Clear();
        return _generalRecruitItems.Count > 0;
    }
    public void ClickFive()
    {
        GeneralRecruitViewScript viewScript = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
        RequestFactory.SendPlayerRecruitGeneralRequest(9, 0, viewScript.UseType);
    }
    public void QiuckExlie()
    {
        RequestFactory.SendPlayerRecruitGeneralRequest(13, 0, 255);
    }
    /// <summary>
    /// Asks the recruit viewer for a (0, 0) request when it exists. It then shows the hidden
    /// objects again and deactivates this window, which also runs OnDisable.
    /// </summary>
    public void OpendNomal()
    {
        GeneralRecruitViewScript viewScript = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
        if (viewScript)
        {
            viewScript.SendPlayerRecruitGeneralRequest(0, 0);
        }
        SetHideObject(true);
        Utils.SetActive(gameObject, false);
    }
    private void SetHideObject(bool isHide) 
    {
        for (int i = 0; i < hideObjects.Length; i++)
        {
            Utils.SetActive(hideObjects[i], isHide);
        }
    }
    /// <summary>
    /// With generals present, the button calls QiuckExlie and reads 快速充军. Otherwise it calls
    /// ClickFive and reads 点将5次. Resetting and enabling its TweenPosition replays the slide each
    /// time. If the button has no UIButtonEventScript or child UILabel, nothing changes.
    /// </summary>
    private void ButtonFunctionChange(bool isExlie)
    {
        UIButtonEventScript buttonEventScript = button.GetComponent<UIButtonEventScript>();
        if (buttonEventScript)
        {
            UILabel buttonTitle = buttonEventScript.gameObject.GetComponentInChildren<UILabel>();
            if (buttonTitle)
            {
                if (isExlie)
                {
                    buttonEventScript.functionName = "QiuckExlie";
                    buttonTitle.text = "快速充军";
                }
                else
                {
                    buttonEventScript.functionName = "ClickFive";
                    buttonTitle.text = "点将5次";
                }
                button.GetComponent<TweenPosition>().Reset();
                button.GetComponent<TweenPosition>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Stores both costs on the recruit viewer and shows the one that matches UseType: 1 shows
    /// consume, any other value shows gold.
    /// </summary>
    private void Consume(int consume,int gold)
    {
        GeneralRecruitViewScript viewScript = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
        if (viewScript)
        {
            viewScript.MYuShiCost = consume;
            viewScript.MYunBaoCost = gold;
            viewScript.SetConsumeLabel(viewScript.UseType == 1 ? consume : gold);
        }
    }
}

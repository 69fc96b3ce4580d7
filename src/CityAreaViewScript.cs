/*
 * Places a city marker for each position in a CtiyAreaResponse at slot transforms taken from
 * citiesParent's children, and opens the city info view for the tapped marker. _OnAwake must cache
 * the slots before Response is assigned, since Init indexes them by PositionResponse.Index.
 */
using System;
using com.think.messages;
using UnityEngine;

public class CityAreaViewScript : SceneViewer
{
    public GameObject citiesParent;
    public GameObject prefabCityItem;

    private Transform[] citiesTrans;

    private UIButtonEventScript[] cities;

    private CtiyAreaResponse response;

    public CtiyAreaResponse Response
    {
        get
        {
            return response;
        }

        set
        {
            response = value;
            Init();
        }
    }

    protected override void _OnAwake()
    {
        base._OnAwake();
        // Child order defines the slot numbers that PositionResponse.Index refers to.
        int childCount = citiesParent.transform.GetChildCount();
        this.citiesTrans = new Transform[childCount];

        for (int i = 0; i < childCount; i++)
        {
            citiesTrans[i] = citiesParent.transform.GetChild(i);
        }
    }

    public override void OnBack()
    {
        // Also steps the scene manager back to the previous scene.
        base.OnBack();
        SceneManager.BackScene();
    }


    private void Init()
    {
        if (null != response && null != response.PositionResponseList)
        {
            foreach (PositionResponse pr in response.PositionResponseList)
            {
                // pr.Index must be below the child count read in _OnAwake.
                GameObject item = Utils.getInst(this.citiesParent, prefabCityItem, citiesTrans[pr.Index]);

                item.GetComponentInChildren<UILabel>().text = pr.Signal;

                UIButtonEventScript ues = item.GetComponentInChildren<UIButtonEventScript>();

                ues.receiver = base.gameObject;

                ues.functionName = "OnSelectionCityItem";

                // Key events are Index + 1 and OnSelectionCityItem subtracts 1, e.g. Index 0 gives
                // key 1, which looks up index 0 again.
                ues.keyEvent = pr.Index + 1;
            }
        }
    }

    /// <summary>
    /// Linear search that returns null when there is no response, no list or no match.
    /// </summary>
    private PositionResponse getPositionResponse(int index)
    {
        if (null != response && null != response.PositionResponseList)
        {
            foreach (PositionResponse pr in response.PositionResponseList)
            {
                if (pr.Index == index)
                {
                    return pr;
                }
            }
        }

        return null;
    }

    private void OnSelectionCityItem(int keyEvent)
    {
        PositionResponse pr = getPositionResponse(keyEvent - 1);

        if (null != pr)
        {
            // 打开区域城池信息界面
            AreaCityInfoViewScript areaCityInfoView = SceneManager.loadScene<AreaCityInfoViewScript>(6012);

            // The selected position is passed only if scene 6012 loads as an
            // AreaCityInfoViewScript.
            if (null != areaCityInfoView)
            {
                areaCityInfoView.Response = pr;
            }
        }
    }
}

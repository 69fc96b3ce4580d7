/*
 * Shows the country dungeon map, where each city's attack percentage comes from a
 * NationMapResponse that is refreshed by requesting activity 7 every 5 seconds while the view is
 * enabled. Clicking a city or the start button first stores the chosen position in the static
 * CountryPostion. It then sends a duplicate-fight request, with sends kept at least one second
 * apart.
 */
using com.think.data.cache.lockscene;
using com.think.messages;
using UnityEngine;

public static class CountryPostion
{
    public static int Index { get; private set; }

    public static int Line { get; private set; }

    public static void SetPostion(int coord)
    {
        CountryPostion.Index = coord / 10;
        CountryPostion.Line = coord % 10;
    }

    public static void Reset()
    {
        CountryPostion.Index = 0;
        CountryPostion.Line = 0;
    }
}

public class CountryDungeonView : SceneViewer
{
    public Transform[] tranCitys;
    public UILabel[] progressText;
    public UISprite[] progress;

    /// <summary> 点击间隔 /// </summary>
    float _clickInterval = 1f;
    /// <summary>
    /// Time of the last sent fight request. It is compared with _clickInterval so that requests go
    /// out at least one second apart.
    /// </summary>
    float _clickTime;

    NationMapResponse _mapResponse;
    public NationMapResponse MapResponse
    {
        set
        {
            _mapResponse = value;
            UpdateAttackProgress();
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        CurrentCamera.orthographicSize = 1.05f;
        foreach (Transform tran in tranCitys)
        {
            tran.gameObject.GetComponent<UIButtonEventScript>().setEnable(true);
        }
    }

    protected override void _OnEable()
    {
        base._OnEable();
        this.UpdateAttackProgress();
        // The first refresh runs after 1.58 seconds and then every 5 seconds. _OnDisable cancels
        // it, so a hidden view stops polling.
        InvokeRepeating("Refresh", 1.58f, 5f);
    }

    protected override void _OnDisable()
    {
        CancelInvoke("Refresh");
        base._OnDisable();
    }

    private void Refresh()
    {
        RequestFactory.SendActivityRequest(7);
    }

    void UpdateAttackProgress()
    {
        if (_mapResponse != null)
        {
            int index = 0;
            // Fills display slots 0, 1, 2… in the order of NodeInfo keys 1 to Count and their
            // entries, then puts the centre node in slot 9.
            for (int i = 1; i <= this._mapResponse.NodeInfo.Count; i++)
            {
                for (int j = 0; j < this._mapResponse.NodeInfo[i].Count; j++)
                {
                    int percent = this._mapResponse.NodeInfo[i][j]["percent"];
                    this.GetPercent(index, percent);
                    index++;
                }
            }
            this.GetPercent(9, this._mapResponse.CenterNode["percent"]);
        }
    }

    void GetPercent(int index, int percent)
    {
        progressText[index].text = percent + "%";
        // The percent maps to a 0–1 fill, so 45 shows "45%" and a fill of 0.45.
        progress[index].fillAmount = percent * 0.01f;
    }

    /// <summary>
    /// 战地攻击据点
    /// </summary>
    /// <param name="fortId"></param>
    private void OnClick(object fortId)
    {
        // The clicked id is decoded into CountryPostion before the interval check, then sent as
        // index and line.
        CountryPostion.SetPostion(int.Parse(fortId.ToString()));
        if (Time.realtimeSinceStartup - _clickTime >= _clickInterval)
        {
            ClickFight(0, 7/* 活动ID */, CountryPostion.Index, CountryPostion.Line);
        }
    }

    private void OnStartFight()
    {
        if (Time.realtimeSinceStartup - _clickTime >= _clickInterval)
        {
            CountryPostion.Reset();
            ClickFight(0, 7, 0, 0);
        }
    }

    private void ClickFight(byte type, byte activityId, int pos, int line)
    {
        RequestFactory.SendCountryDuplicateRequest(type, activityId, pos, line);
        _clickTime = Time.realtimeSinceStartup;
    }

    public override void OnBack()
    {
        // Leaving the view registers a lock-scene entry for ConquerMap with style 8 with
        // SceneManager.
        base.OnBack();
        LockSceneItem ls = new LockSceneItem();
        ls.SceneId = SceneID.ConquerMap;
        ls.Style = 8;
        SceneManager.Instance.AddLockScene(ls);
    }
}

/*
 * Hosts the country screen under transCountry. It starts with an entrance view, built lazily when
 * a clan invite list arrives. It switches to a detail view, built when a clan list or clan
 * response arrives. The last awakened instance is kept in the static Instance until it is
 * destroyed.
 */
using System;
using country;
using UnityEngine;
using com.think.messages;
using com.think.data.prefab;

public class CountryViewer : SceneViewer
{
    public static CountryViewer Instance;

    public static bool Exit
    {
        get
        {
            // True while an instance is alive, that is, between _OnAwake and _OnDestroy.
            return CountryViewer.Instance != null;
        }
    }

    public CountryEntranceView countryEntrance { get; set; }

    public CountryDetail countryDetail { get; set; }

    public Transform transCountry;

    protected override void _OnAwake()
    {
        base._OnAwake();
        CountryViewer.Instance = this;
    }

    public ClanInviteListResponse ClanInviteList
    {
        set
        {
            if (this.countryEntrance == null)
            {
                if (this.countryEntrance == null)
                {
                    UnityEngine.Object obj = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_ENTRANCE);
                    if (obj != null)
                    {
                        this.countryEntrance = Utils.getInst(transCountry.gameObject, obj).GetComponent<CountryEntranceView>();
                    }
                }
            }
            this.countryEntrance.Response = value;
        }
    }

    public ClanListResponse ClanList
    {
        set
        {
            // A clan list that arrives while the object is inactive reactivates it before the
            // detail view is filled.
            if (CountryViewer.Instance != null && !this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }

            this.ClreateCountryDetail();
            this.countryDetail.ClanList = value;
        }
    }

    /// <summary>
    /// Destroys the entrance view, if any, and creates the detail view once. Both callers run it
    /// first, so countryDetail exists unless its prefab is missing.
    /// </summary>
    private void ClreateCountryDetail()
    {
        if (this.countryEntrance != null)
        {
            Utils.SetActive(this.countryEntrance.gameObject, false);
            UnityEngine.Object.Destroy(this.countryEntrance.gameObject);
        }

        if (this.countryDetail == null)
        {
            UnityEngine.Object obj = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_DETAIL);
            if (obj != null)
            {
                this.countryDetail = Utils.getInst(transCountry.gameObject, obj).GetComponent<CountryDetail>();
            }
        }
    }

    public void UpdateCountryResponse(ClanResponse response)
    {
        this.ClreateCountryDetail();
        this.countryDetail.Response = response;
    }

    protected override void _OnDestroy()
    {
        // Detaches UpdateCountryResponse from CountryManager before the static reference is
        // cleared.
        CountryManager.instance.CountryInstance -= this.UpdateCountryResponse;
        base._OnDestroy();
        CountryViewer.Instance = null;
    }
}

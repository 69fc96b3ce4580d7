/*
 * Shows one region's specialty list. Setting MapId sets the titles and requests the item list with
 * type 1, and setting Response then builds one MaterialCollectionItemScript row per item and
 * highlights the row a task asked for. The token label follows the player's token property through
 * PlayerManager registration, from _OnStart to _OnDestroy.
 */
using System;
using UnityEngine;
using com.think.data.cache.player;
using com.think.messages;

/// <summary>
/// 选取地图
/// </summary>
public class MaterialCollectionViewScript : SceneViewer, PlayerPropertyUpdater
{

    public UILabel labelTitle;

    public UILabel labelToken;

    public UILabel LabelCountyIntroduceName;

    public UILabel labelCollectionInfo;

    public GameObject prefabMaterialItem;

    public UIGrid table;

    public UITexture textCG;

    private MapItemsListResponse response;

    private int mapId;

    /// <summary>
    /// Default used when the maxTokenNum property is missing.
    /// </summary>
    private int maxToken = 50;

    public int itemId
    {
        get;
        set;
    }

    public int MapId
    {
        get { return mapId; }
        set { mapId = value;
        CollectionName = Param.countyIntroduceName[mapId - 1];
        RequestFactory.SendWordMapRequest(1, mapId, 0); }
    }

    public string CollectionName
    {
        set
        {
            labelTitle.text = value + "特产";
            LabelCountyIntroduceName.text = value ;
        }
    }

    public MapItemsListResponse Response
    {
        get { return response; }
        set { response = value; Init(); }
    }


    private void Init()
    {

        // A task-routed visit to this scene hands over its item id once; both cache values are
        // then cleared, so later visits highlight nothing.
        if (GameCache.cachedSceneInfoFromTask!=null && GameCache.cachedSceneInfoFromTask[0] == SceneId)
        {
            itemId = GameCache.materialId;
            GameCache.cachedSceneInfoFromTask =null;
            GameCache.materialId = -1;
        }
        UnityEngine.Object obj = Resources.Load("Ui/" + response.Image);
        Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
        mat.mainTexture = obj as Texture;
        textCG.material = mat;

        labelCollectionInfo.text = response.Influence_info;

        MaterialCollectionItemScript findItem = null;
        for (int i = 0, count = response.ListItems.Count; i < count; i++)
        {
            GameObject item = Utils.getInst(table.gameObject, prefabMaterialItem);
            MaterialCollectionItemScript script = item.GetComponent<MaterialCollectionItemScript>();
            script.MapId = mapId;
            script.Response = response.ListItems[i];
            script.MParnt = this;

            UICheckbox checkbox = item.GetComponent<UICheckbox>();
            // Every row shares this view as its radio root, so only one checkbox is checked at a
            // time.
            checkbox.radioButtonRoot = this.transform;
            checkbox.eventReceiver = item;
            if (script.Response.ItemID == this.itemId)
            {
                findItem = script;
            }
        }
        // The highlight is created after Reposition so it uses the row's final position.
        table.Reposition();
        if (findItem != null)
        {
            SceneManager.Instance.createHighLight(findItem.Response.ItemID, findItem.gameObject.transform, 1, 0, 0f);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        object maxTokenObj = PlayerManager.instance.GetProperty(Property.maxTokenNum);
        if (maxTokenObj != null)
        {
            maxToken = Convert.ToInt32(maxTokenObj);
        }
        // Shows 0 until the token registration reports a value.
        labelToken.text = "0/" + maxToken;
        PlayerManager.instance.Regist(Property.token, this, true);
    }

    protected override void _OnDestroy()
    {
        PlayerManager.instance.Unregist(Property.token, this);
        base._OnDestroy();
    }

    public void UpdatePlayerProperty(Property p, object value)
    {
        if (p == Property.token)
        {
            int val = Convert.ToInt32(value);
            labelToken.text = string.Empty + val + "/" + maxToken;
        }
    }

    void GoToDungeon()
    {
        // Leaves this view before opening the dungeon, either through the new scene or by request,
        // depending on IsNewDungeon.
        this.OnBack();
        if (GameCache.IsNewDungeon)
        {
            SceneManager.Instance.loadScene<DungeonMapViewScript>(60220).MapId = MapId;
        }
        else
        {
            RequestFactory.SendDungeonRequest(0, mapId, 0, 0, false, 0, true);
        }
    }

    void OnBuyToken()
    {
        RequestFactory.SendBuyRequest(0, 0);
    }

    void OnLockFunction()
    {
        SceneManager.Instance.LockFunction();
    }
}

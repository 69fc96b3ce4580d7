/*
 * Fills the region introduction screen from a WorldMapInfluenceResponse: it takes the titles from
 * Param.countyIntroduceName by 1-based MapID, loads two images from Resources and fills the reward
 * slots. MaterialCollectionItemScript is one row of the specialty list built by
 * MaterialCollectionViewScript, and it sends the collect request for its item.
 */
using System;
using UnityEngine;
using com.think.data.cache.player;
using com.think.messages;

/// <summary>
/// 地形介绍
/// </summary>
public class CountyIntroduceViewScript : SceneViewer
{
    public UILabel labelBossName;

    public UILabel labelName;

    public UILabel labelTitleName;

    public UILabel labelDesc;

    public UITexture textureBossIcon;

    public UITexture textureMapIcon;

    public UILabel[] labelReward;

    public UISprite[] spriteReward;

    public WorldMapInfluenceResponse Response
    {
        set
        {
            WorldMapInfluenceResponse response = value;

            labelBossName.text = response.Map_influence;
            labelDesc.text = response.Influence_info;

            UnityEngine.Object obj;
            UnityEngine.Material mat;

            labelName.text = Param.countyIntroduceName[response.MapID -1];
			
            labelTitleName.text = Param.countyIntroduceName[response.MapID -1];


            // Each texture gets a new material with this shader; a missing resource leaves
            // mainTexture null through the as cast.
            obj = Resources.Load("Look/" + response.Icon);
            mat = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
            mat.mainTexture = obj as UnityEngine.Texture;
            textureBossIcon.material = mat;


            obj = Resources.Load("Ui/" + response.Image);
            mat = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
            mat.mainTexture = obj as UnityEngine.Texture;
            textureMapIcon.material = mat;

            if (value.Resource != null)
            {
                int j = 0;
                // j moves through the slot arrays once per reward, so the rewards must not
                // outnumber labelReward or spriteReward; slots after the last reward are left as
                // they are. Type 0 shows its text with no icon, and other types index the Param
                // tables with Type - 1.
                foreach (ResourceResponse rr in response.Resource.ListResponse)
                {
                    Utils.SetActive(labelReward[j].gameObject.transform.parent.gameObject,true);
                    if (rr.Type ==0)
                    {
                        Utils.SetActive(spriteReward[j].gameObject,false);
                        labelReward[j++].text = rr.Resource;
                    }
                    else
                    {
                        labelReward[j].text = Param.SOURCE_NAME[rr.Type - 1] + Utils.dataConversion(rr.Num);
                        spriteReward[j++].spriteName = Param.SOURCE_ICON[rr.Type - 1];
                    }
                }

            }


        }
    }
}



/// <summary>
/// 选取地图条目脚本
/// </summary>
public class MaterialCollectionItemScript : MonoBehaviour
{
    /// <summary>
    /// 物品图片
    /// </summary>
    public UISprite spriteIcon;
    /// <summary>
    /// 物品名称
    /// </summary>
    public UILabel labelName;
    /// <summary>
    /// 物品描述
    /// </summary>
    public UILabel labelInfo;

    /// <summary>
    /// 奖励物品信息回复
    /// </summary>
    private MapItemsResponse response;

    /// <summary>
    /// 地图id
    /// </summary>
    private int mapId;

    /// <summary>
    /// 物品父视图
    /// </summary>
    public MaterialCollectionViewScript MParnt
    {
        get;
        set;
    }

    /// <summary>
    /// 地图id
    /// </summary>
    public int MapId
    {
        get { return mapId; }
        set { mapId = value; }
    }

    /// <summary>
    /// 奖励物品信息回复
    /// </summary>
    public MapItemsResponse Response
    {
        get { return response; }
        set { response = value; Init(); }
    }

    private void Init()
    {
        // The image number is used as the sprite name; labelInfo is not set.
        spriteIcon.spriteName = Convert.ToString(response.Image);
        labelName.text = response.Name;
        labelName.color = Color_.GetTraitColor(response.Trait);
    }

    private void OnSend()
    {
        object token = PlayerManager.instance.GetProperty(Property.token);
        // A missing token property counts as 0, and then only a tip is shown.
        int value = token == null ? 0 : Convert.ToInt32(token);
        if (value > 0)
        {
            SceneManager.Instance.closeHightLight(this.response.ItemID);
            // Request type 2 carries the map id and item id; the list sets MapId before rows can
            // send.
            RequestFactory.SendWordMapRequest(2, mapId, response.ItemID);
        }
        else
        {
            SceneManager.Instance.AddTips("军令数量不足");
        }
    }
}

/*
 * Fills a country notice panel from a ClanNoticeListResponse: the name, a sprite chosen by Sex,
 * and one AnnouncementItem per notice, cloning rows when the list runs short. The grid is then
 * repositioned. InCountry leaves the parent view and requests the player's clan information.
 */
using System.Collections.Generic;
using com.think.data.cache.player;
using com.think.messages;
using UnityEngine;

public class NoticeQuestCountry : MonoBehaviour
{
    public UILabel labelCountryName;
    public UISprite spriteCountry;
    public UIGrid uGrid;
    public List<AnnouncementItem> aItem;

    public SceneViewer MParnt;


    public ClanNoticeListResponse Response
    {
        set
        {
            Init(value);
        }
    }

    private void Init(ClanNoticeListResponse response)
    {
        labelCountryName.text = response.Name;
        spriteCountry.spriteName = response.Sex == 1 ? "04" : "13";
        for (int i = 0, count = response.NoticeList.Count; i < count; i++)
        {
            // Existing rows are reused by index. Past the end, aItem[0] is cloned by UpdateItem,
            // which grows aItem, so 2 rows and 4 notices give 2 clones. aItem must hold at least
            // one row.
            UpdateItem(aItem[i < aItem.Count ? i : 0], response.NoticeList[i], i, aItem.Count);
        }

        uGrid.Reposition();
    }

    private void UpdateItem(AnnouncementItem item, ClanNoticeResponse response, int i, int count)
    {
        if (i >= count)
        {
            item = Utils.getInst(item.transform.parent.gameObject, item.gameObject).GetComponent<AnnouncementItem>();
            aItem.Add(item);
        }
        SetItemInfo(item, response);
    }

    /// <summary>
    /// 设置item数据
    /// </summary>
    /// <param name="item"></param>
    /// <param name="response"></param>
    private void SetItemInfo(AnnouncementItem item, ClanNoticeResponse response)
    {
        item.labelTitle.text = response.Time;
        item.labelContent.text = response.Content;
        // A larger Id gives a smaller name, e.g. Id 5 becomes "99999994".
        item.name = (99999999 - response.Id).ToString();
    }

    private void InCountry()
    {
        MParnt.OnBack();
        // The player's clan property is the country id, stored in GameCache before the request is
        // sent.
        int countryId = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.clan));
        GameCache.tempCountryId = countryId;

        // 请求国家信息界面
        RequestFactory.SendClanRequest(0, countryId, null, null, 0, 0, 0);
    }
}

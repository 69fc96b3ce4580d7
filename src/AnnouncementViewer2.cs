/*
 * Shows server announcements in up to four tabs. Setting Response reads the optional parts of a
 * SystemAnnouncesResponse: plain text, two JSON item lists and a country notice list. It records
 * the present parts in announceTypes, and Init sets up one tab button per part and opens the
 * first. Switching tabs runs a fixed cycle: close animation, EndCloseAnimation tears down the old
 * content and starts a ready-close tween, then EndReadyCloseAnimation calls showAnnouncement for
 * the stored next type. The last response is kept in a static field, so a later instance can
 * rebuild from it on start.
 */
using System;
using System.Collections.Generic;
using com.think.messages;
using LitJson;
using UnityEngine;

public class AnnouncementViewer2 : SceneViewer
{
    /// <summary>
    /// Values double as Onchoice key events and, minus one, as indices into TITLES and the sprite
    /// arrays, e.g. Country (4) maps to index 3.
    /// </summary>
    public enum AnnouncementType : byte
    {
        Temp = 1,
        ALL = 2,
        NEW = 3,
        Country = 4
    }

    /// <summary>
    /// Indexed by (byte)type - 1, so the entry order must follow the enum values.
    /// </summary>
    private readonly string[] TITLES = { "天下大事", "全服活动", "新服活动", "国家公告" };

    public static readonly string[] SPRITES_NAME = { "20850", "20852", "20851", "20853" };

    /// <summary>
    /// The Temp case uses entry 0 for both side sprites; the other types use their own index.
    /// </summary>
    private readonly string[] SPRITES_BACKGROUND_BIG = { "01", "20858", "20857", "20860" };

    public static readonly string[] SPRITES_BACKGROUND_SMALL = { "20849", "20855", "20856", "20859" };

    public GameObject mNotice;
    public GameObject mNoNotice;
    /// <summary>
    /// Started together with the 0.4 s tween in startReadyOpenAnimation; the next step comes from
    /// that tween's finish callback, not from this group.
    /// </summary>
    public iTweenGroup readyOpenAnimationController;
    public iTweenGroup openAnimationController;
    public iTweenGroup readyCloseAnimationController;
    public iTweenGroup closeAnimationController;
    public UIButtonEventScript detailButton;
    public UILabel labelTitle;
    public UISprite spriteLeft;
    public UISprite spriteRight;
    public UISprite spriteBackground;
    public UILabel labelTempContent;
    public UITable table;
    public UIPanel panel;
    public GameObject prefabAnn;
    public GameObject mBtnBack;

    public UIGrid grid;
    /// <summary>
    /// Button i shows announceTypes[i], and only the first announceTypes.Count buttons are ever
    /// read or locked.
    /// </summary>
    public AnnouncementButtonItem[] annTypeButtons;
    /// <summary>
    /// Shown only during the ready animations, placed over the selected tab and tweened between
    /// that tab and the panel centre.
    /// </summary>
    public AnnouncementButtonItem readyButton;

    public GameObject parentInfomation;

    public NoticeQuestCountry nCountry;
    public UILabel labelInfoButton;

    private string tempContent;

    private List<AnnouncementDataItem> allDataItems;
    private List<AnnouncementDataItem> newDataItems;
    private ClanNoticeListResponse countryResponse;
    /// <summary>
    /// Rows of the current ALL or NEW tab; created lazily in addItems and emptied in
    /// EndCloseAnimation.
    /// </summary>
    List<AnnouncementItem> items;

    private AnnouncementType currentAnnouncementType;
    /// <summary>
    /// Tab chosen through Onchoice, held while the close cycle runs and applied by
    /// EndReadyCloseAnimation.
    /// </summary>
    private AnnouncementType nextAnnouncementType;

    /// <summary>
    /// Filled in the fixed order Temp, ALL, NEW, Country, which is also the tab order.
    /// </summary>
    List<AnnouncementType> announceTypes;

    /// <summary>
    /// Static, so it outlives this viewer and lets a new instance rebuild in _OnStart.
    /// </summary>
    public static SystemAnnouncesResponse mResponse;
    private bool inited;

    /// <summary>
    /// Toggled by OnInfomation and kept across tab switches.
    /// </summary>
    private bool openAll = false;

    protected override void _OnStart()
    {
        base._OnStart();

        // Rebuilds only when a response was stored earlier and this instance has not been set up
        // through the setter, so an assignment made before start is not applied twice.
        if (mResponse != null && !inited)
        {
            Response = mResponse;
        }
    }

    public SystemAnnouncesResponse Response
    {
        set
        {
            // Rebuilt on every assignment, so tabs from an earlier response are dropped.
            announceTypes = new List<AnnouncementType>();

            mResponse = value;

            // A text part counts only when its isset flag is set and the string is non-empty.
            if (mResponse.__isset.content && !string.IsNullOrEmpty(mResponse.Content))
            {
				tempContent = mResponse.Content;

                announceTypes.Add(AnnouncementType.Temp);
            }

            if (mResponse.__isset.allServerContent && !string.IsNullOrEmpty(mResponse.AllServerContent))
            {
                // If the JSON fails to parse, the list keeps its previous value (null on first
                // use), yet the ALL tab is still added.
                parseJson(mResponse.AllServerContent, ref allDataItems);

                announceTypes.Add(AnnouncementType.ALL);
            }

            if (mResponse.__isset.newServerContent && !string.IsNullOrEmpty(mResponse.NewServerContent))
            {
                parseJson(mResponse.NewServerContent, ref newDataItems);

                announceTypes.Add(AnnouncementType.NEW);
            }

            // Country needs only the isset flag; its content is not checked for emptiness.
            if (mResponse.__isset.clanNoticeList)
            {
                countryResponse = mResponse.ClanNoticeList;

                announceTypes.Add(AnnouncementType.Country);
            }

            Init();

            inited = true;
        }
    }

    /// <summary>
    /// Also writes the list into the static response so a later rebuild includes it, adds the
    /// Country tab once and re-runs Init, which reopens the first tab.
    /// </summary>
    public ClanNoticeListResponse CountryResponse
    {
        set
        {
            ClanNoticeListResponse response = value;
            if (mResponse != null)
            {
                mResponse.ClanNoticeList = response;
            }
            countryResponse = response;
            if (announceTypes == null)
            {
                announceTypes = new List<AnnouncementType>();
            }
            if (!announceTypes.Contains(AnnouncementType.Country))
            {
                announceTypes.Add(AnnouncementType.Country);
            }
            Init();
        }
    }

    /// <summary>
    /// The ref parameter is assigned only on success; a parse error is logged and the caller's list
    /// stays as it was.
    /// </summary>
    private void parseJson(string text, ref List<AnnouncementDataItem> items)
    {
        try
        {
            items = JsonMapper.ToObject<List<AnnouncementDataItem>>(text);
        }
        catch (Exception e)
        {
            Logger.Log("parse announcement json error:" + e.Message);
        }
    }

    //第一次进入界面时初始化
    private void Init()
    {
        setAnnouncementTypeButton();
        // With no types, no tab button is touched and the empty-state object is shown instead.
        if (announceTypes.Count == 0)
        {
            mNotice.SetActive(false);
            mNoNotice.SetActive(true);
            return;
        }
        // Opens directly, skipping the close cycle, since nothing is shown yet.
        showAnnouncement(announceTypes[0], false);
    }

    private void setAnnouncementTypeButton()
    {
        // Enables one button per type; buttons past len keep whatever active state they had.
        int len = announceTypes.Count;

        for (int i = 0; i < len; i++)
        {
            AnnouncementType announceType = announceTypes[i];

            Utils.SetActive(annTypeButtons[i].gameObject, true);

            annTypeButtons[i].setAnnouncementType(announceType);
        }

        grid.Reposition();

        //随左对齐
        if (len == 2)
        {
            // Two tabs shift the grid to x -110 and three tabs to -220; one or four tabs leave its
            // position unchanged.
            grid.transform.localPosition = new Vector3(-110f, 0f, 0f);
        }
        else if (len == 3)
        {
            grid.transform.localPosition = new Vector3(-220f, 0f, 0f);
        }
    }

    /// <summary>
    /// Searches only the enabled buttons and returns null when the type has no tab.
    /// </summary>
    private AnnouncementButtonItem getAnnouncementTypeButton(AnnouncementType announceType)
    {
        int len = announceTypes.Count;

        for (int i = 0; i < len; i++)
        {
            if (annTypeButtons[i].AnnType == announceType)
            {
                return annTypeButtons[i];
            }
        }

        return null;
    }

    private void Onchoice(int keyEvent)
    {
        // Key events 1 to 4 match the enum values, and any other value does nothing; passing true
        // defers the switch until the close cycle finishes.
        switch (keyEvent)
        {
            case 1:
                showAnnouncement(AnnouncementType.Temp, true);
                break;

            case 2:
                showAnnouncement(AnnouncementType.ALL, true);
                break;

            case 3:
                showAnnouncement(AnnouncementType.NEW, true);
                break;

            case 4:
                showAnnouncement(AnnouncementType.Country, true);
                break;
        }
    }

    void OnInfomation()
    {
        // Flips every current row between expanded and collapsed and relabels the button to match.
        openAll = !openAll;

        labelInfoButton.text = openAll ? "折叠" : "详情";

        foreach (AnnouncementItem item in items)
        {
            item.OnInfomation(openAll);
        }
    }

    private void showAnnouncement(AnnouncementType announceType, bool needClose)
    {
        // False applies the content now and plays the open sequence; true only stores the type and
        // starts closing.
        if (!needClose)
        {
            currentAnnouncementType = announceType;

            switch (announceType)
            {
                case AnnouncementType.Temp:
                    // The Temp tab shows plain text; it hides the background and detail button and
                    // gives the label a collider so it receives input.
                    labelTempContent.text = tempContent;

                    spriteLeft.spriteName = SPRITES_BACKGROUND_BIG[0];

                    spriteRight.spriteName = SPRITES_BACKGROUND_BIG[0];

                    Utils.SetActive(spriteBackground.gameObject, false);

                    NGUITools.AddWidgetCollider(labelTempContent.gameObject);

                    Utils.SetActive(detailButton.gameObject, false);
                    break;
                case AnnouncementType.ALL:
                    spriteLeft.spriteName = SPRITES_BACKGROUND_BIG[1];

                    spriteRight.spriteName = SPRITES_BACKGROUND_BIG[1];

                    Utils.SetActive(spriteBackground.gameObject, true);

                    spriteBackground.color = new Color(0.12941177f, 0.5058824f, 0.44313726f, 0.45490196f);

                    // Rows are appended to items; the detail button is shown only for the two list
                    // tabs.
                    addItems(allDataItems);

                    Utils.SetActive(detailButton.gameObject, true);
                    break;
                case AnnouncementType.NEW:
                    spriteLeft.spriteName = SPRITES_BACKGROUND_BIG[2];

                    spriteRight.spriteName = SPRITES_BACKGROUND_BIG[2];

                    Utils.SetActive(spriteBackground.gameObject, true);

                    spriteBackground.color = new Color(0.25882354f, 0.11372549f, 0.41568628f, 0.45490196f);

                    addItems(newDataItems);

                    Utils.SetActive(detailButton.gameObject, true);
                    break;
                case AnnouncementType.Country:
                    spriteLeft.spriteName = SPRITES_BACKGROUND_BIG[3];

                    spriteRight.spriteName = SPRITES_BACKGROUND_BIG[3];

                    Utils.SetActive(spriteBackground.gameObject, true);

                    spriteBackground.color = new Color(0.61960787f, 0.20392157f, 0.39215687f, 0.45490196f);

                    Utils.SetActive(detailButton.gameObject, false);

                    // Country content goes to nCountry, whose object becomes visible only in
                    // EndOpenAnimation.
                    nCountry.Response = countryResponse;
                    break;
            }

            // e.g. NEW (3) selects TITLES[2].
            labelTitle.text = TITLES[(byte)announceType - 1];

            startReadyOpenAnimation();
        }
        else
        {
            nextAnnouncementType = announceType;

            startCloseAnimation();
        }
    }

    private void addItems(List<AnnouncementDataItem> dataItems)
    {
        if (dataItems == null)
        {
            return;
        }

        if (items == null)
        {
            items = new List<AnnouncementItem>();
        }

        // One more than the digit count of the list size, e.g. 12 rows gives "12", 2 digits, so i
        // = 3. Each index j goes with this value to Utils.dataConversion, and the result is
        // appended to the row name.
        int i = Convert.ToString(dataItems.Count).Length + 1;

        for (int j = 0, count = dataItems.Count; j < count; j++)
        {
            GameObject go = Utils.getInst(table.gameObject, prefabAnn);

            go.name += Utils.dataConversion(j, i);

            AnnouncementItem item = go.GetComponent<AnnouncementItem>();

            // Each row gets this viewer as parentView before its Data is set.
            item.parentView = this;

            item.Data = dataItems[j];

            items.Add(item);
        }

        // After new rows are added, the scroll panel returns to its origin.
        resetPanel();
    }

    private void repositionTable()
    {
        table.Reposition();
    }

    private void resetPanel()
    {
        // Zeroes both the panel position and the clip offset while keeping the clip width and
        // height (z, w), so the list starts unscrolled.
        panel.transform.localPosition = Vector3.zero;

        Vector4 clipRange = panel.clipRange;
        clipRange.x = 0f;
        clipRange.y = 0f;
        panel.clipRange = clipRange;
    }

    private bool resetTableFlag;

    public void resetTable()
    {
        // Debounced: calls made while a reposition is pending are dropped, giving one
        // table.Reposition 0.08 s after the first call. Invoke finds resetTableHelper by its
        // string name.
        if (!resetTableFlag)
        {
            resetTableFlag = true;

            Invoke("resetTableHelper", 0.08f);
        }
    }

    private void resetTableHelper()
    {
        repositionTable();

        // Cleared only after the reposition, so the next call can schedule again.
        resetTableFlag = false;
    }

    private void startReadyOpenAnimation()
    {
        mNotice.SetActive(true);

        mNoNotice.SetActive(false);

        mBtnBack.SetActive(false);

        // currentAnnouncementType must be one of the enabled tabs, since curButton below is used
        // without a null check.
        int len = announceTypes.Count;

        for (int i = 0; i < len; i++)
        {
            // Only the tab of the current type is marked as selected.
            annTypeButtons[i].setCurrent(annTypeButtons[i].AnnType == currentAnnouncementType);
        }

        Utils.SetActive(readyButton.gameObject, true);

        Utils.SetActive(parentInfomation, false);

        AnnouncementButtonItem curButton = getAnnouncementTypeButton(currentAnnouncementType);

        readyButton.setAnnouncementType(curButton.AnnType);

        // The tab's world position is copied first, so the local position read next is the tab's
        // place in readyButton's parent space and becomes the tween start.
        Vector3 pos = curButton.spriteBackground.transform.position;

        readyButton.spriteBackground.transform.position = pos;

        Vector3 to = readyButton.spriteBackground.transform.localPosition;

        TweenPosition tp = readyButton.spriteBackground.GetComponent<TweenPosition>();

        // The earlier tween is removed at once, so a single TweenPosition carries this callback;
        // both ready animations reuse the same object.
        if (null != tp)
        {
            GameObject.DestroyImmediate(tp);
        }

        tp = readyButton.spriteBackground.gameObject.AddComponent<TweenPosition>();

        tp.from = to;

        tp.to = new Vector3(0f, 0f, -0.05f);

        tp.duration = 0.4f;

        tp.eventReceiver = gameObject;

        // The callback is found by string name, so EndReadyOpenAnimation must keep this name.
        tp.callWhenFinished = "EndReadyOpenAnimation";

        readyOpenAnimationController.OnStart();
    }

    /// <summary>
    /// Mirrors the ready-open tween, moving from the centre back to the previous tab and ending in
    /// EndReadyCloseAnimation.
    /// </summary>
    private void startReadyCloseAnimation()
    {
        Utils.SetActive(readyButton.gameObject, true);

        Utils.SetActive(parentInfomation, false);

        // Still the old type here, because currentAnnouncementType changes only when
        // showAnnouncement runs for the next type.
        AnnouncementButtonItem prevButton = getAnnouncementTypeButton(currentAnnouncementType);

        readyButton.setAnnouncementType(prevButton.AnnType);

        Vector3 pos = prevButton.spriteBackground.transform.position;

        readyButton.spriteBackground.transform.position = pos;

        Vector3 from = readyButton.spriteBackground.transform.localPosition;

        TweenPosition tp = readyButton.spriteBackground.GetComponent<TweenPosition>();

        if (null != tp)
        {
            GameObject.DestroyImmediate(tp);
        }

        tp = readyButton.spriteBackground.gameObject.AddComponent<TweenPosition>();

        tp.to = from;

        tp.from = new Vector3(0f, 0f, -0.05f);

        tp.duration = 0.4f;

        tp.eventReceiver = gameObject;

        tp.callWhenFinished = "EndReadyCloseAnimation";

        readyCloseAnimationController.OnStart();
    }

    private void startOpenAnimation()
    {
        // Tabs stay locked until EndOpenAnimation, so a click cannot start a close cycle mid-open.
        setLockState(true);

        openAnimationController.OnStart();

        if (null != labelTempContent)
        {
            NGUITools.AddWidgetCollider(labelTempContent.gameObject);
        }
    }

    private void startCloseAnimation()
    {
        // Hidden during the switch and shown again in EndOpenAnimation.
        mBtnBack.SetActive(false);

        setLockState(true);

        closeAnimationController.OnStart();
    }

    private void EndReadyOpenAnimation()
    {
        Utils.SetActive(readyButton.gameObject, false);

        Utils.SetActive(parentInfomation, true);

        // Repositioned only after parentInfomation is active again.
        table.Reposition();

        startOpenAnimation();
    }

    private void EndReadyCloseAnimation()
    {
        Utils.SetActive(readyButton.gameObject, false);

        showAnnouncement(nextAnnouncementType, false);
    }

    private void EndOpenAnimation()
    {
        // Unlocks only buttons whose objects are active.
        int len = announceTypes.Count;

        for (int i = 0; i < len; i++)
        {
            if (Utils.IsActive(annTypeButtons[i].gameObject, true))
            {
                annTypeButtons[i].setLockState(false);
            }
        }

        mBtnBack.SetActive(true);

        if (currentAnnouncementType == AnnouncementType.Country)
        {
            Utils.SetActive(nCountry.gameObject, true);
        }
    }

    private void EndCloseAnimation()
    {
        // Resets the Temp tab. Rows are deactivated before Destroy, so they vanish immediately
        // even though Destroy takes effect later.
        labelTempContent.text = string.Empty;

        if (labelTempContent.collider)
        {
            GameObject.DestroyImmediate(labelTempContent.collider);
        }

        if (null != items)
        {
            for (int i = 0, len = items.Count; i < len; i++)
            {
                Utils.SetActive(items[i].gameObject, false);

                GameObject.Destroy(items[i].gameObject);
            }

            items.Clear();
        }

        startReadyCloseAnimation();

        if (nCountry != null)
        {
            Utils.SetActive(nCountry.gameObject, false);
        }
    }

    private void setLockState(bool isLock)
    {
        // Applies to the first announceTypes.Count buttons, whether active or not.
        int len = announceTypes.Count;

        for (int i = 0; i < len; i++)
        {
            annTypeButtons[i].setLockState(isLock);
        }
    }
}

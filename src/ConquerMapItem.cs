/*
 * Drives one tile of a conquest or world map: it tints the tile, shows who holds it, flags a
 * resource that can be collected and floats award text after a collection. A click goes through
 * OnSelection, which picks a network request or a scene to load from the world-map flag, the
 * conquer flag and the lock state. StateResponse stores the tile's server state, and
 * RestorationMap and translateResource read it, so it must be set before RestorationMap is called
 * directly. CollectResponse fills a queue of award strings that addAward shows one at a time.
 * IsConquer must run before the tile is clicked, because it sets MapId.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using com.think.comm;
using com.think.data.cache.general;
using com.think.data.cache.player;
using com.think.game.map;
using com.think.messages;

using com.think.manager.guide;

/// <summary>
/// Only UnLock, Current and Lock have a branch in OnSelection, so clicking a conquered tile in the
/// Wait state does nothing.
/// </summary>
public enum LockState
{
    UnLock,//解锁状态
    Current,//未解锁，当前地图
    Lock,//未解锁，除当前地图
    Wait,
}

public class ConquerMapItem : MonoBehaviour, HandleGuideListener
{
    /// <summary>
    /// Used only in world-map mode, where it sends an activity request in place of a clan request.
    /// </summary>
    public bool	isFighting = false;
    public UILabel labelName;
    public UISprite spriteBackground;
    public UISprite spriteCollectionFlag;
    public UITexture spriteBuilding;
    public UITexture textureBackground;
    public UISprite spriteBannerIcon;
    public UILabel labelBannerName;
    public GameObject m_mainTexture;

    int resourceValue = 0;
    /// <summary>
    /// Scale for the parent of the collection flag: vS_max when the state's Output_type is nonzero,
    /// vS_min when it is zero.
    /// </summary>
    Vector3 vS_max = new Vector3(1.5f, 1.5f, 1f);
    Vector3 vS_min = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// Award strings waiting to be shown; addAward takes them from the front, one per call.
    /// </summary>
    List<string> awardContents = new List<string>();

    LockState mLockState = LockState.Lock;

    bool mIsConquer = false;

    /// <summary>
    /// Zero means nothing to collect. RestorationMap uses ResourceType-1 as an index into
    /// Param.SOURCE_ICON, so the codes set in translateResource (up to 13) need that many icons.
    /// </summary>
    public byte ResourceType
    {

        get;

        set;

    }

    /// <summary>
    /// Write-only. The button's keyEvent becomes both MapId and an offset to FunctionId; for
    /// example, keyEvent 3 gives 50110103 when conquered and 5012103 when not. It needs a
    /// UIButtonEventScript and a FunctionNotify on the same object, or GetComponent returns null
    /// and the setter throws.
    /// </summary>
    public bool IsConquer
    {

        set
        {
            mIsConquer = value;
            UIButtonEventScript buttonEvent = GetComponent<UIButtonEventScript>();
            MapId = buttonEvent.keyEvent;//根据此KEY定义地图唯一ID;
            FunctionNotify button = GetComponent<FunctionNotify>();
            button.FunctionId = (mIsConquer ? 50110100 : 5012100) + buttonEvent.keyEvent;
            if (mIsConquer && MapId == 1)
            {
                // Only the conquered tile with MapId 1 listens for guide progress, which reaches
                // handleGuide.
                GuideManager.instance.registHandle(this);
            }
        }
    }
    void OnDestroy()
    {
        // Runs for every tile, including tiles that were never registered.
        GuideManager.instance.unregistHandle(this);
    }

    public int MapId
    {

        get;

        set;

    }

    public SceneViewer Scene
    {

        get;

        set;

    }

    /// <summary>
    /// Setting UnLock can only switch the building on, and only once guide progress has reached
    /// guideIdGetFirstCity; other states leave it as it is. ShowSpriteBuilding is the path that
    /// also hides it.
    /// </summary>
    public LockState SetLockState
    {

        get { return mLockState; }

        set
        {
            this.mLockState = value;            
            if (mLockState == LockState.UnLock)
            {
                if (GameCache.lastestGuideId >= GeneralManager.instance.SixSecGeneralList.guideIdGetFirstCity)
                {
                    if (spriteBuilding != null)
                    {
                        Utils.SetActive(spriteBuilding.gameObject, true);
                    }
                }
            }
        }

    }

    bool mIsCanCollect = false;

    /// <summary>
    /// The setter only hides the flag when the value is false; RestorationMap is what shows it.
    /// </summary>
    public bool IsCanCollect
    {

        get { return this.mIsCanCollect; }

        set
        {
            this.mIsCanCollect = value;

            if (spriteCollectionFlag != null)
            {
                if (mIsCanCollect == false)
                {
                    Utils.SetActive(spriteCollectionFlag.gameObject, false);                    
                }
            }
        }

    }

    WorldCollectResponse mCollectResponse;

    /// <summary>
    /// Write-only. Assigning clears the collect flag, queues the gained amounts as floating text
    /// and resets ResourceType to 0 through InitCollectShow.
    /// </summary>
    public WorldCollectResponse CollectResponse
    {

        set
        {
            this.mCollectResponse = value;
            IsCanCollect = false;
            InitCollectShow();
        }

    }

    //重置地图数据
    public void RestorationMap()
    {
        // Hides the owner banner and tweens back to the unlocked color, then works out the
        // resource this tile offers from mStateResponse.
        Utils.SetActive(spriteBannerIcon.transform.parent.gameObject, false);
       setColor(ConquerMapViewScript.COLOR_UNLOCK, true);
       translateResource();

        if(ResourceType > 0)
        {
            // For example, money gives ResourceType 1, which uses the first icon in SOURCE_ICON.
            spriteCollectionFlag.spriteName = Param.SOURCE_ICON[ResourceType-1];
            spriteCollectionFlag.transform.parent.transform.localScale = (mStateResponse.Output_type == 0) ? vS_min : vS_max;
            spriteCollectionFlag.MakePixelPerfect();
            Vector3 vp = spriteCollectionFlag.transform.localPosition;
            vp.z = -0.03f;
            spriteCollectionFlag.transform.localPosition = vp;
            Utils.SetActive(spriteCollectionFlag.gameObject, true);
        }

        // The tile is collectable exactly when translateResource found a positive resource.
        IsCanCollect = (ResourceType > 0);
    }

    WorldCollectResponse mStateResponse;

    /// <summary>
    /// A user_id that is set and nonzero marks the tile as held by a player. It then shows that
    /// player's banner, using the numeric Banner_icon as a sprite name, and the next plunder color;
    /// otherwise the tile is restored. A null value throws on the __isset check.
    /// </summary>
    public WorldCollectResponse StateResponse
    {

        get { return mStateResponse; }

        set
        {
            this.mStateResponse = value;
            if (mStateResponse.__isset.user_id && mStateResponse.User_id != 0)
            {
                this.spriteBannerIcon.spriteName = Convert.ToString(mStateResponse.Banner_icon);
                this.labelBannerName.text = mStateResponse.Banner_name;
                Utils.SetActive(spriteBannerIcon.transform.parent.gameObject, true);
                setPlunderColor();                
            }
            else
            {
                RestorationMap();
            }
        }

    }

    /// <summary>
    /// Same test as BeCaptured, exposed to other classes.
    /// </summary>
    public bool IsPlundered()
    {
        return (mStateResponse != null) && mStateResponse.__isset.user_id && mStateResponse.User_id != 0;
    }

    /// <summary>
    /// plunderIndex is static on ConquerMapViewScript and shared by all tiles, so held tiles take
    /// the colors in turn; with three colors, the tiles get 0, 1, 2, 0. The wrap check runs before
    /// the read, so the index stays in range.
    /// </summary>
    void setPlunderColor()
    {
        if (ConquerMapViewScript.plunderIndex >= ConquerMapViewScript.COLOR_PLUNDERS.Length)
        {
            ConquerMapViewScript.plunderIndex = 0;
        }
        setColor(ConquerMapViewScript.COLOR_PLUNDERS[ConquerMapViewScript.plunderIndex], true);

        ConquerMapViewScript.plunderIndex++;
    }

    /// <summary>
    /// With isSpring false the color changes at once. With true it tweens from the current color,
    /// reusing one TweenColor per tile; the 0.8 s duration is set only when that TweenColor is
    /// first added.
    /// </summary>
    public void setColor(Color c, bool isSpring)
    {
        if (isSpring == false)
        {
            textureBackground.color = c;
        }
        else
        {
            TweenColor tc = textureBackground.GetComponent<TweenColor>();
            if (tc == null)
            {
                tc = textureBackground.gameObject.AddComponent<TweenColor>();
                tc.duration = 0.8f;
            }
            tc.from = textureBackground.color;
            tc.to = c;
            tc.Reset();
            tc.Play(true);
        }
    }

    /// <summary>
    /// 判断地块是否被掠夺
    /// </summary>
    bool BeCaptured()
    {
        return (mStateResponse != null) && mStateResponse.__isset.user_id && mStateResponse.User_id != 0;
    }

    void OnSelection()
    {
        // Local-map mode; the else branch at the end handles the world map.
        if (!GameCache.IsWorldMap)
        {
            if (mIsConquer)
            {
                switch (mLockState)
                {
                    case LockState.UnLock:
                        // A tile held by another player starts a plunder request carrying the
                        // local user's id.
                        if (BeCaptured())//掠夺
                        {
                            int userId = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.user_id));
                            RequestFactory.SendNewPlunderRequest(6, userId, MapId, null);
                        }
						else if(IsCanCollect == true && spriteCollectionFlag != null)//采集
						{
							// Request type 0 collects the flagged resource; type 2 is sent from
							// the Lock branch.
							RequestFactory.sendWorldCollectRequest(0, MapId);
						}
						else if(MapId == 1)
						{
							SceneManager.Instance.loadScene(60002);
						}
                        else//采集场景
                        {
                            // loadScene can return null, so MapId and name are passed only when
                            // the viewer exists.
                            MaterialCollectionViewScript mcvs = SceneManager.Instance.loadScene<MaterialCollectionViewScript>(SceneID.MaterialCollection);
                             if (mcvs)
                            {
                                mcvs.MapId = MapId;
                                mcvs.CollectionName = labelName.text;
                            }
                             
                        }
                        break;
                    case LockState.Current:
						
						StrongholdItem strongholdItem = WordMap.instance.GetStrongholdItem(MapId);

                        // A map already marked in IsCheckMap, or one with no stronghold, opens the
                        // dungeon, either the new dungeon scene or a dungeon request. Otherwise
                        // the stronghold view opens.
                        if (GameCache.IsCheckMap[MapId] == true || strongholdItem == null)
                        {
                            if (GameCache.IsNewDungeon)
                            {
                                DungeonMapViewScript script = SceneManager.Instance.loadScene<DungeonMapViewScript>(SceneID.NewDungeon);
                                script.MapId = MapId;
                            }
                            else
                            {
                                RequestFactory.sendDungeonRequest(0, MapId, 0, 0, false, 0);
                            }

                        }
                        else
                        {
                            // Reuses viewer 60059 if it is already loaded, so a second click does
                            // not load it twice.
                            NewConquerMapViewScript s = SceneManager.Instance.getSceneViewer<NewConquerMapViewScript>(60059);
                            if (s == null)
                            {
                                s = SceneManager.Instance.loadScene<NewConquerMapViewScript>(60059);
                            }
                            s.SItem = strongholdItem;
                            
                        }
                        break;
                    case LockState.Lock:
						strongholdItem = WordMap.instance.GetStrongholdItem(MapId);
						if(strongholdItem != null)
						{
							NewConquerMapViewScript s = SceneManager.Instance.getSceneViewer<NewConquerMapViewScript>(60059);
							if (s == null)
							{
								s = SceneManager.Instance.loadScene<NewConquerMapViewScript>(60059);
							}
							s.SItem = strongholdItem;
						}
						else
						{
	                        int level = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.playerLevel));//玩家等级 
	                        // With no stronghold, a locked tile only sends a request for players
	                        // above level 9; at level 9 or below the click does nothing.
	                        if (level > 9)
	                        {
	                            RequestFactory.sendWorldCollectRequest(2, MapId);
	                        }
						}
                        break;
                }
               
            }
            else
            {
                // Unconquered tiles hand the click to the owning scene. DontRequireReceiver keeps
                // the call quiet if no OnSelectionMap handler exists.
                Scene.gameObject.SendMessage("OnSelectionMap", MapId, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (isFighting)
            {
                    RequestFactory.SendActivityRequest(6);
            }
            else
            {

                // curCountry comes from ShowCountryMap and stays 0 if that was never called.
                GameCache.tempCountryId = curCountry;
                RequestFactory.SendClanRequest(0, curCountry, null, null, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Adds one line for each positive amount, in the order Food, Money, Forces, Exploit,
    /// Technique; Prestige and General_soul get no line here.
    /// </summary>
    void InitCollectShow()
    {
        awardContents.Clear();

        if (mCollectResponse.Food > 0)
        {
            awardContents.Add("粮食+" + mCollectResponse.Food);
        }

        if (mCollectResponse.Money > 0)
        {
            awardContents.Add("铜钱+" + mCollectResponse.Money);
        }

        
        if (mCollectResponse.Forces > 0)
        {
            awardContents.Add("兵力+" + mCollectResponse.Forces);
        }
        
        if (mCollectResponse.Exploit > 0)
        {
            awardContents.Add("军功+" + mCollectResponse.Exploit);
        }
        
        if (mCollectResponse.Technique > 0)
        {
            awardContents.Add("知识点+" + mCollectResponse.Technique);
        }

        addAward();

        ResourceType = 0;
    }


    /// <summary>
    /// The first positive field wins, in the order Money, Food, Forces, Exploit, Technique,
    /// Prestige, General_soul. For example, Money 0, Food 50, Forces 20 gives ResourceType 7 and
    /// resourceValue 50; all zero leaves ResourceType 0.
    /// </summary>
    void translateResource()
    {
        ResourceType = 0;
        if (mStateResponse.Money > 0)
        {
            ResourceType = 1;
            resourceValue = mStateResponse.Money;
        }
        else if (mStateResponse.Food > 0)
        {
            ResourceType = 7;
            resourceValue = mStateResponse.Food;
        }
        else if (mStateResponse.Forces > 0)
        {
            ResourceType = 13;
            resourceValue = mStateResponse.Forces;
        }
        else if (mStateResponse.Exploit > 0)
        {
            ResourceType = 3;
            resourceValue = mStateResponse.Exploit;
        }
        else if (mStateResponse.Technique > 0)
        {
            ResourceType = 6;
            resourceValue = mStateResponse.Technique;
        }
        else if (mStateResponse.Prestige > 0)
        {
            ResourceType = 4;
            resourceValue = mStateResponse.Prestige;
        }
        else if (mStateResponse.General_soul > 0)
        {
            ResourceType = 11;
            resourceValue = mStateResponse.General_soul;
        }
    }

    /// <summary>
    /// Shows one tip and calls itself again 0.6 s later while strings remain. Each tip lasts 1 s,
    /// so two can be on screen together.
    /// </summary>
    void addAward()
    {
        if(awardContents.Count > 0)
        {
            string content = awardContents[0];
            awardContents.RemoveAt(0);

            addAwardTip(content);
            if (awardContents.Count > 0)
            {
                Invoke("addAward", 0.6f);
            }
        }
    }

    void addAwardTip(string content)
    {
        // The label is a child of this tile, on the same layer, so it moves with the tile and
        // draws with the same camera.
        GameObject o = new GameObject("Label - Award");
        o.layer = gameObject.layer;
        o.transform.parent = transform;

        UILabel l = o.AddComponent<UILabel>();
        l.font = labelName.font;
        l.transform.localScale = new Vector3(32f, 32f, 1f);
        l.transform.localPosition = new Vector3(0f, 40f, -0.5f);
        l.color = Color.yellow;
        l.effectStyle = UILabel.Effect.Shadow;
        l.effectColor = Color.black;
        l.depth = 20;

        l.text = content;

        // It rises from y 40 to y 120 over 1 s and fades in over 0.3 s. When the rise ends,
        // EndAwardTip receives the tween.
        TweenPosition tp = l.gameObject.AddComponent<TweenPosition>();
        tp.from = new Vector3(0f, 40f, -0.5f);
        tp.to = new Vector3(0f, 120f, -0.5f);
        tp.method = UITweener.Method.EaseInOut;
        tp.duration = 1.0f;
        tp.eventReceiver = this.gameObject;
        tp.callWhenFinished = "EndAwardTip";

        TweenAlpha ta = l.gameObject.AddComponent<TweenAlpha>();
        ta.from = 0.01f;
        ta.to = 1;
        ta.duration = 0.3f;
    }

    /// <summary>
    /// Removes the finished tween at once, then destroys the label 0.2 s later.
    /// </summary>
    void EndAwardTip(TweenPosition pos)
    {
        GameObject g = pos.gameObject;
        TweenPosition tp = g.GetComponent<TweenPosition>();
        DestroyImmediate(tp);

        TweenScale ts = g.GetComponent<TweenScale>();
        DestroyImmediate(ts);

        GameObject.Destroy(g, 0.2f);
    }

    /// <summary>
    /// Guide callback that repeats the SetLockState rule. When it fires for a guide id at or past
    /// guideIdGetFirstCity, an unlocked tile shows its building.
    /// </summary>
    public void handleGuide(int guideId)
    {
        if (guideId >= GeneralManager.instance.SixSecGeneralList.guideIdGetFirstCity)
        {
            if (mLockState == LockState.UnLock)
            {
                if (spriteBuilding != null)
                {
                    Utils.SetActive(spriteBuilding.gameObject, true);
                }
            }
        }
    }

    int curCountry;
    /// <summary>
    /// Countries 1–3 get a fixed tint, the main icon and no banner. Country 4 gets its tint, the
    /// building set by lock state, and the main icon swapped back to the name label and background.
    /// Any other value only shows the main icon, with the color unchanged.
    /// </summary>
    public void ShowCountryMap(int country)

    {
        curCountry = country;
        ShowMainIcon();
        if (country == 1)
        {
            textureBackground.color = new Color(.295f, .773f, .98f);
            Utils.SetActive(spriteBannerIcon.transform.parent.gameObject, false);
        }
        else if (country == 2)
        {
            textureBackground.color = new Color(.153f, 1f, 0.125f);
            Utils.SetActive(spriteBannerIcon.transform.parent.gameObject, false);

        }
        else if (country == 3)
        {
            textureBackground.color = new Color(1f, .447f, .243f);
            Utils.SetActive(spriteBannerIcon.transform.parent.gameObject, false);

        }
        else if (country == 4)
        {
            textureBackground.color = new Color(.655f, 0.922f, 0.33f);
            ShowSpriteBuilding();
            hideMainIcon();

        }
	
	}



    public void HideCollectonFlag()
    {
        if (spriteCollectionFlag != null)
        {
            Utils.SetActive(spriteCollectionFlag.gameObject, false);
        }
        if(spriteBuilding != null)
        {
            Utils.SetActive(spriteBuilding.gameObject, false);
        }
    }


    /// <summary>
    /// Unlike SetLockState, this also hides the building when the tile is not unlocked or the guide
    /// has not reached guideIdGetFirstCity.
    /// </summary>
    public void ShowSpriteBuilding()
    {        
        if (mLockState == LockState.UnLock && GameCache.lastestGuideId >= GeneralManager.instance.SixSecGeneralList.guideIdGetFirstCity)
        {
            if (spriteBuilding != null)
            {
                Utils.SetActive(spriteBuilding.gameObject, true);
            }
        }
        else
        {
            if (spriteBuilding != null)
            {
                Utils.SetActive(spriteBuilding.gameObject, false);
            }
        }
    }
    /// <summary>
    /// Switches the name label and background off while the main texture shows; it does nothing
    /// when m_mainTexture is unassigned.
    /// </summary>
    public void ShowMainIcon()
    {
        if (m_mainTexture != null)
        {
            Utils.SetActive(m_mainTexture, true);
            Utils.SetActive(labelName.gameObject, false);
            Utils.SetActive(spriteBackground.gameObject, false);
        }
    }
    /// <summary>
    /// Undoes ShowMainIcon, again only when m_mainTexture is assigned.
    /// </summary>
    public void hideMainIcon()
    {
        if (m_mainTexture != null)
        {
            Utils.SetActive(m_mainTexture, false);
            Utils.SetActive(labelName.gameObject, true);
            Utils.SetActive(spriteBackground.gameObject, true);
        }
    }
}

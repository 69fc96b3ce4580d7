/*
 * Drives the conquest map screen, where each ConquerMapItem region gets a colour and a lock state
 * from PlayerManager's current map id, progress percentage and direction, and a texture inside the
 * current region marks progress. In the local view, _OnStart asks for collect state with type 3,
 * and the Responses setter then applies the region states and starts the occupy display. In the
 * world-map view, an enter-game request is sent instead, and the worldMapResponse setter paints
 * clan ownership and marks the attacked region through FightingMap. Region ids are 1-based while
 * conquerMaps is indexed from 0, so id n is conquerMaps[n - 1].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.think.data.cache.cd;
using com.think.data.cache.general;
using com.think.data.cache.player;
using com.think.data.prefab;
using com.think.io;
using com.think.messages;

/// <summary>
/// 征途主视图
/// </summary>
public class ConquerMapViewScript : SceneViewer
{
    /// <summary>
    /// 未占领地区颜色
    /// </summary>
    public static readonly Color COLOR_LOCK = new Color(0.73333f, 1, 0.4078f);
    /// <summary>
    /// 已占领地区颜色
    /// </summary>
    public static readonly Color COLOR_UNLOCK = new Color(1, 0.447f, 0.447f);
    /// <summary>
    /// 被攻打地区颜色
    /// </summary>
    public static readonly Color[] COLOR_PLUNDERS = { new Color(0.0627f, 0.5608f, 0.7686f), new Color(1, 0.6471f, 0.0078f), new Color(0.7608f, 0.4588f, 0.2196f) };

    /// <summary>
    /// _OnStart replaces its bounds with a fixed area, and _OnAwake switches dragging off until the
    /// cloud guide step is reached.
    /// </summary>
    public UIDraggablePanel draggablePanel;
    /// <summary>
    /// 征途地图列表
    /// </summary>
    public ConquerMapItem[] conquerMaps;

    /// <summary>
    /// 占领动画的占领地区图片
    /// </summary>
    public UITexture textureUnlock;

    /// <summary>
    /// The non-animated branches of unlockMap and FightingMap move this marker under the current
    /// region's parent and put it at that origin; FightingMap hides it first.
    /// </summary>
    public Transform fightingRoot;

    public GameObject fightX2;

    /// <summary>
    /// 是否刚加载完毕
    /// </summary>
    private bool isStarted = false;

    /// <summary>
    /// 是否已入栈
    /// </summary>
    private bool isFocus = false;

    /// <summary>
    /// 是否已经执行过动画
    /// </summary>
    private bool isPlayAnim = false;

    /// <summary>
    /// 未占领地区自定义坐标
    /// </summary>
    private readonly Vector3 positionCustom = new Vector3(0f, 0f, 0.2f);

    /// <summary>
    /// 占领的最后侵略地图自定义坐标
    /// </summary>
    private readonly Vector3 positionCurrent = new Vector3(0f, 0f, 0.3f);

    /// <summary>
    /// 占领地区总数
    /// </summary>
    private int unlockSum = 0;

    /// <summary>
    /// Shown from _OnStart at player level 30 or above and by the collect-type-3 response;
    /// worldMapResponse hides it again.
    /// </summary>
    public GameObject objFightingRoot;
    /// <summary>
    /// Assigned in _OnStart; the response setters and OnGoWorld call into it.
    /// </summary>
    private MainUI main;
    //世界地图区域被攻打索引
    public static int plunderIndex;

    /// <summary>
    /// 0-based index of the region under attack, set by FightingMap; unlockMap clears the colour
    /// tween on this index so the attack pulse goes away in the local view.
    /// </summary>
    public static int fightingIndex;

    public fightTips m_fightTips;

    /// <summary>
    /// Cloud prefab instance built by InitYun and destroyed by HideCloud.
    /// </summary>
    private GameObject yun;


    /// <summary>
    /// Position tweens of every cloud piece, filled by InitYun and cleared by HideCloud.
    /// </summary>
    private List<TweenPosition> TwYun;

    /// <summary>
    /// Maps a clan key (1 to 3) to the 1-based region ids it owns, kept from the last
    /// worldMapResponse so FightingMap can restore region colours.
    /// </summary>
    private Dictionary<int, List<byte>> mapData;


    protected override void _OnAwake()
    {
        base._OnAwake();
        InitCountryMapColor();
        // Before this guide step, a cloud cover prefab goes over the map, the panel can't be
        // dragged and region names are hidden; showMapName shows them again.
        if (GameCache.lastestGuideId < GeneralManager.instance.SixSecGeneralList.guideIdDisableAllCloud)     //6秒猜拳以前禁止点击云彩
        {
            PrefabComponentManager.ComponentConfigItem yun = PrefabComponentManager.instance.GetPrefabComponentConfig(40190);
            Utils.getInst(draggablePanel.transform.parent.gameObject,  Resources.Load(yun.Path));
            draggablePanel.enabled = false;
            hideMapName();
        }
    }

    //显示区域名称
    public void showMapName()
    {
        // Starts at 1, so neither method toggles the first region's name or background.
        for (int i = 1; i < conquerMaps.Length; i++)
        {
            Utils.SetActive(conquerMaps[i].labelName.gameObject, true);
            Utils.SetActive(conquerMaps[i].spriteBackground.gameObject, true);
        }
    }
    //隐藏区域名称
    void hideMapName()
    {
        for (int i = 1; i < conquerMaps.Length; i++)
        {
            Utils.SetActive(conquerMaps[i].labelName.gameObject, false);
            Utils.SetActive(conquerMaps[i].spriteBackground.gameObject, false);
        }
    }
    protected override void _OnStart()
    {
        base._OnStart();
        // Every region is flagged IsConquer and given this view as its Scene.
        foreach (ConquerMapItem item in conquerMaps)
        {
            item.IsConquer = true;
            item.Scene = this;
        }

        plunderIndex = 0;

        isStarted = true;

        // setFocus runs the same check against isStarted, so the occupy display starts from
        // whichever of the two runs second.
        if (isFocus && !isPlayAnim)
        {
            checkOccupyAnim();
        }

        // Replaces the computed content bounds with a fixed 1380 x 1122 area centred on the
        // origin, so the drag range doesn't depend on which regions are shown.
        Bounds curBound = draggablePanel.bounds;
        Vector3 size = curBound.size;
        size.x = 1380f;
        size.y = 1122f;       //允许世界地图区域随便拖放4屏    不设调整则  已通关区域拉到底则不能浏览未开放区域2屏
        curBound.size = size;
        curBound.center = Vector3.zero;
        draggablePanel.bounds = curBound;

        // -1 means no occupy animation is pending, so the view centres on the current region;
        // otherwise it centres on the animated one. The range check accepts ids 1 to
        // conquerMaps.Length, which are indexes 0 to Length - 1.
        if (PlayerManager.instance.ConquerAnimationMapId == -1)
        {

            if (GameCache.lastestGuideId >= GeneralManager.instance.SixSecGeneralList.guideIdDisableAllCloud && PlayerManager.instance.ConquerCurrentMapId > 0 && PlayerManager.instance.ConquerCurrentMapId < conquerMaps.Length + 1)
            {
                UICenter.Recenter(conquerMaps[PlayerManager.instance.ConquerCurrentMapId - 1].gameObject, false);
            }
        }
        else
        {
            if (GameCache.lastestGuideId >= GeneralManager.instance.SixSecGeneralList.guideIdDisableAllCloud && PlayerManager.instance.ConquerAnimationMapId > 0 && PlayerManager.instance.ConquerAnimationMapId < conquerMaps.Length + 1)
            {
                UICenter.Recenter(conquerMaps[PlayerManager.instance.ConquerAnimationMapId - 1].gameObject, false);
            }
           
        }
        main = GetComponentView<MainUI>();

        // Convert.ToInt32 turns a null level into 0, which keeps the root hidden.
        if (System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.playerLevel)) >= 30)
        {
            objFightingRoot.SetActive(true);
        }
        // The world-map view sends an enter-game request; the local view asks for collect state of
        // type 3, which the Responses setter handles.
        if (GameCache.IsWorldMap)
        {

            RequestWrapper wrapper;
            RequestFactory.GetEnterGameRequest(out wrapper, 0, 0, 1);

            QueueCache.instance.sendRequest(wrapper, true);
        }
        else
        {
            RequestFactory.sendWorldCollectRequest((byte)3, 0);
        }
    }

    protected override void _OnEable()
    {
        // 新手引导进征途战斗回来时播放“追缴财物中”音乐,点击跳转界面停止主城音乐
        if (SceneManager.Instance)
            SceneManager.Instance.PlaySound(4, true);
        base._OnEable();
    }

    public override void setFocus()
    {
        base.setFocus();
        isFocus = true;
        // plunderIndex is reset on every focus as well as on start.
        plunderIndex = 0;
        if (isStarted && !isPlayAnim)
        {
            checkOccupyAnim();
        }
    }

    public override void OnBack()
    {
        base.OnBack();
        SceneManager.BackScene();
    }

    public override void _OnReset()
    {
        base._OnReset();

        // Only the local view refreshes the overall collect indicator on reset.
        if (!GameCache.IsWorldMap)
        {
            CheckCanAllCollection();
        }
    }

    /// <summary>
    /// 根据旋转的度数和距离目标计算偏移量
    /// </summary>
    /// <param name="distance">距离目标距离</param>
    /// <param name="direction">旋转的度数</param>
    /// <returns></returns>
    private Vector3 getUnlockTexturePosition(float distance, int direction)
    {
        // Rotates the point (distance, 0, 0) about the z axis by direction degrees: distance 10 at
        // 90 gives about (0, 10). z is forced to 0.25, between the 0.2 of other regions and the
        // 0.3 of the current one.
        Quaternion rotation = Quaternion.Euler(0, 0, direction);
        Vector3 position = rotation * new Vector3(distance, 0f, 0f);
        position.z = 0.25f;
        return position;
    }

    /// <summary>
    /// 检查当前是否有新地图解锁 (login 时调用)
    /// </summary>
    private void checkOccupyAnim()
    {
        // With no pending animation, the current map is drawn statically from 0; otherwise the
        // saved from- and to-percentages are tweened.
        if (PlayerManager.instance.ConquerAnimationMapId == -1)
        {
            unlockMap(PlayerManager.instance.ConquerCurrentMapId, 0, PlayerManager.instance.ConquerCurrentPresent, PlayerManager.instance.ConquerCurrentDirection, false);
        }
        else
        {
            unlockMap(PlayerManager.instance.ConquerAnimationMapId,
                PlayerManager.instance.ConquerAnimationPresentFrom, PlayerManager.instance.ConquerAnimationPresentTo,
                PlayerManager.instance.ConquerAnimationDirection, true);
        }
    }

    /// <summary>
    /// 区域解锁状态动画展示
    /// </summary>
    /// <param name="mapId">解锁区域</param>
    private void unlockMap(int mapId, float persentFrom, float persentTo, int direction, bool isAnim)
    {

        // The whole method does nothing in the world-map view, where FightingMap sets the region
        // states.
        if (!GameCache.IsWorldMap)
        {
            unlockSum = 0;
            int currentMapIndex = mapId - 1;
            for (int i = 0, count = conquerMaps.Length; i < count; i++)    //根据地区是否已解锁，显示已占领，已锁定状态
            {
                UITexture background = conquerMaps[i].textureBackground;
                // Regions before the current one are unlocked and counted into unlockSum.
                if (i < currentMapIndex)
                {
                    // Plundered regions keep their tween and colour, but the fightingIndex check
                    // below still clears an attack pulse left by FightingMap.
                    if (!conquerMaps[i].IsPlundered())
                    {//有被收集特产的页签 不能颜色初始化
                        TweenColor tCol = background.GetComponent<TweenColor>();
                        if (tCol != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tCol);
                        }
                        background.color = COLOR_UNLOCK;
                    }
                    if (fightingIndex == i)
                    {
                        TweenColor tCol = background.GetComponent<TweenColor>();
                        if (tCol != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tCol);
                        }
                        background.color = COLOR_UNLOCK;
                    }
                    background.transform.localPosition = positionCustom;
                    conquerMaps[i].SetLockState = LockState.UnLock;
                    unlockSum++;

                }
                else if (i > currentMapIndex)
                {

                    // Later regions are locked; their colour is reset only when they carry the
                    // attack pulse.
                    if (fightingIndex == i)
                    {
                        TweenColor tCol = background.GetComponent<TweenColor>();
                        if (tCol != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tCol);
                        }
                        background.color = COLOR_LOCK;
                    }
                    background.transform.localPosition = positionCustom;
                    conquerMaps[i].SetLockState = LockState.Lock;


                }
                else
                {
                    // The current region sits at z 0.3, and the unlock texture is scaled to the
                    // diagonal of the region's scale: a background scaled 300 x 400 gives 500.
                    background.transform.localPosition = positionCurrent;
                    Vector3 curBackgroundScale = background.transform.localScale;
                    float scale = (float)Math.Sqrt(curBackgroundScale.x * curBackgroundScale.x + curBackgroundScale.y * curBackgroundScale.y);
                    Vector3 theScale = new Vector3(scale, scale, 1f);
                    theScale.z = 1f;
                    textureUnlock.transform.localScale = theScale;
                    textureUnlock.transform.parent = background.transform.parent;

                    if (isAnim)
                    {
                        // Places the texture just past the region edge and moves it inward by a
                        // share of region width: with background x 300 and texture 500, lockScale
                        // is 150 + 250 = 400, and 40% gives 400 - 120 = 280.
                        float lockScale = background.transform.localScale.x / 2f + textureUnlock.transform.localScale.x / 2f;

                        float distanceFrom = lockScale - background.transform.localScale.x * persentFrom;
                        float distanceTo = lockScale - background.transform.localScale.x * persentTo;

                        Vector3 startPosition = getUnlockTexturePosition(distanceFrom, direction);
                        Vector3 endPosition = getUnlockTexturePosition(distanceTo, direction);

                        textureUnlock.transform.localPosition = startPosition;
                        Utils.SetActive(textureUnlock.gameObject, true);
                        // Any old tween is removed first, so a repeated call restarts from
                        // startPosition instead of stacking tweens.
                        TweenPosition tweenPos = textureUnlock.GetComponent<TweenPosition>();
                        if (tweenPos != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tweenPos);
                        }
                        tweenPos = textureUnlock.gameObject.gameObject.AddComponent<TweenPosition>();
                        tweenPos.from = startPosition;
                        tweenPos.to = endPosition;
                        tweenPos.duration = 2f;
                        // When the 2-second tween ends, the tween calls afterAnim on this object
                        // by name, and afterAnim redraws the static state; renaming afterAnim
                        // breaks that link.
                        tweenPos.eventReceiver = gameObject;
                        tweenPos.callWhenFinished = "afterAnim";
                        conquerMaps[i].SetLockState = LockState.Wait;
                    }
                    else
                    {

                        // Same distance as the animated end point, applied at once.
                        float lockScale = background.transform.localScale.x / 2f + textureUnlock.transform.localScale.x / 2f - background.transform.localScale.x * persentTo;

                        textureUnlock.transform.localPosition = getUnlockTexturePosition(lockScale, direction);
                        Utils.SetActive(textureUnlock.gameObject, true);


                        //子物体改父亲(子物体受父的位置变化影响)
                        fightingRoot.parent = background.transform.parent;
                        fightingRoot.localPosition = Vector3.zero;

                        Utils.SetActive(fightingRoot.gameObject, true);

                        // A 0.2 s ping-pong pulse that darkens each channel by 0.1 is added only
                        // if none exists, so repeated calls keep one tween.
                        TweenColor tCol = background.gameObject.GetComponent<TweenColor>();
                        if (tCol == null)
                        {
                            Color from = background.color;
                            Color to = new Color(from.r - .1f, from.g - .1f, from.b - .1f);
                            tCol = background.gameObject.AddComponent<TweenColor>();
                            tCol.from = from;
                            tCol.to = to;
                            tCol.duration = .2f;
                            tCol.style = UITweener.Style.PingPong;
                        }

                        conquerMaps[i].SetLockState = LockState.Current;
                    }



                }

            }

        }

    }



    private void FightingMap(int mapId)
    {
        // With these fixed values the texture is placed statically just past the attacked region's
        // edge, rotated by 1 degree.
        int direction = 1;
        float persentFrom = 0;
        float persentTo = 0;
        bool isAnim = false;

        unlockSum = 0;
        int currentMapIndex = mapId - 1;

        // Stored statically so a later unlockMap can clear the attack pulse on this index.
        fightingIndex = currentMapIndex;

        Utils.SetActive(fightingRoot.gameObject, false);
        for (int i = 0, count = conquerMaps.Length; i < count; i++)    //根据地区是否已解锁，显示已占领，已锁定状态
        {
            UITexture background = conquerMaps[i].textureBackground;
            if (i != currentMapIndex)
            {
                // A region that still has a colour tween carried the attack pulse, so its clan
                // colour is reapplied from mapData. worldMapResponse assigns mapData before it
                // calls this method.
                TweenColor tCol = background.GetComponent<TweenColor>();
                if (tCol != null)
                {
                    UnityEngine.Object.DestroyImmediate(tCol);
                    for (int j = 1; j < 4; j++)
                    {
                        if (mapData.ContainsKey(j))
                        {
                            List<byte> maps = mapData[j];
                            foreach (byte b in maps)
                            {
                                // mapData holds 1-based ids, so index i matches id i + 1.
                                if (b == (byte)i + 1)
                                {
                                    conquerMaps[i].ShowCountryMap(j);
                                    break;
                                }
                            }
                        }
                    }
                }
                background.transform.localPosition = positionCustom;
                // In the world view every region other than the attacked one is Lock.
                conquerMaps[i].SetLockState = LockState.Lock;
                conquerMaps[i].isFighting = false;
            }
            else
            {
                // Same placement as the current region gets in unlockMap.
                conquerMaps[i].isFighting = true;
                background.transform.localPosition = positionCurrent;
                Vector3 curBackgroundScale = background.transform.localScale;
                float scale = (float)Math.Sqrt(curBackgroundScale.x * curBackgroundScale.x + curBackgroundScale.y * curBackgroundScale.y);
                Vector3 theScale = new Vector3(scale, scale, 1f);
                theScale.z = 1f;
                textureUnlock.transform.localScale = theScale;
                textureUnlock.transform.parent = background.transform.parent;

                if (isAnim)
                {
                    float lockScale = background.transform.localScale.x / 2f + textureUnlock.transform.localScale.x / 2f;

                    float distanceFrom = lockScale - background.transform.localScale.x * persentFrom;
                    float distanceTo = lockScale - background.transform.localScale.x * persentTo;

                    Vector3 startPosition = getUnlockTexturePosition(distanceFrom, direction);
                    Vector3 endPosition = getUnlockTexturePosition(distanceTo, direction);

                    textureUnlock.transform.localPosition = startPosition;
                    Utils.SetActive(textureUnlock.gameObject, true);
                    TweenPosition tweenPos = textureUnlock.GetComponent<TweenPosition>();
                    if (tweenPos != null)
                    {
                        UnityEngine.Object.DestroyImmediate(tweenPos);
                    }
                    tweenPos = textureUnlock.gameObject.gameObject.AddComponent<TweenPosition>();
                    tweenPos.from = startPosition;
                    tweenPos.to = endPosition;
                    tweenPos.duration = 2f;
                    tweenPos.eventReceiver = gameObject;
                    tweenPos.callWhenFinished = "afterAnim";
                    conquerMaps[i].SetLockState = LockState.Wait;
                }
                else
                {

                    float lockScale = background.transform.localScale.x / 2f + textureUnlock.transform.localScale.x / 2f - background.transform.localScale.x * persentTo;

                    textureUnlock.transform.localPosition = getUnlockTexturePosition(lockScale, direction);
                    Utils.SetActive(textureUnlock.gameObject, true);


                    //子物体改父亲(子物体受父的位置变化影响)
                    fightingRoot.parent = background.transform.parent;
                    fightingRoot.localPosition = Vector3.zero;

                    Utils.SetActive(fightingRoot.gameObject, true);

                    TweenColor tCol = background.gameObject.GetComponent<TweenColor>();
                    if (tCol == null)
                    {
                        Color from = background.color;
                        Color to = new Color(from.r - .1f, from.g - .1f, from.b - .1f);
                        tCol = background.gameObject.AddComponent<TweenColor>();
                        tCol.from = from;
                        tCol.to = to;
                        tCol.duration = .2f;
                        tCol.style = UITweener.Style.PingPong;
                    }

                    conquerMaps[i].SetLockState = LockState.Current;
                }



            }

        }
    }

    /// <summary>
    /// 将地图设置到当前位置
    /// </summary>
    private void afterAnim()
    {
        // Called by name when the unlock tween finishes: it redraws the static current state, asks
        // PlayerManager to reset the animation state, then recentres using UICenter's default
        // animation.
        unlockMap(PlayerManager.instance.ConquerCurrentMapId, 0, PlayerManager.instance.ConquerCurrentPresent, PlayerManager.instance.ConquerCurrentDirection, false);

        PlayerManager.instance.resetConquerAnimationState();

        if (GameCache.lastestGuideId >= GeneralManager.instance.SixSecGeneralList.guideIdDisableAllCloud && PlayerManager.instance.ConquerCurrentMapId > 0 && PlayerManager.instance.ConquerCurrentMapId < conquerMaps.Length + 1)
            UICenter.Recenter(conquerMaps[PlayerManager.instance.ConquerCurrentMapId - 1].gameObject);
    }

    /// <summary>
    /// index is a 1-based region id. The current region opens its dungeon, id 1 loads scene 60002,
    /// earlier regions open MaterialCollection, and later ones do nothing. The current-map check
    /// comes first, so when the current map is 1 the dungeon request wins.
    /// </summary>
    private void OnSelectionMap(int index)
    {
        if (index == PlayerManager.instance.ConquerCurrentMapId)
        {
            RequestFactory.SendDungeonRequest(0, index, 0, 0, false, 0, true);
        }
        else if (index == 1)
        {
            SceneManager.Instance.loadScene(60002);
        }
        else if (index < PlayerManager.instance.ConquerCurrentMapId)
        {
            MaterialCollectionViewScript script = SceneManager.Instance.loadScene<MaterialCollectionViewScript>(SceneID.MaterialCollection);
            if (script)
            {
                script.MapId = index;
                // Replaces the name the MapId setter took from Param with the region's first child
                // label.
                script.CollectionName = conquerMaps[index - 1].GetComponentInChildren<UILabel>().text;
            }
        }
    }

    /// <summary>
    /// 针对地形特产的信息反馈(32037)
    /// </summary>
    public WorldCollectResponse CollectResponse
    {
        set
        {
            // Routes the response to the first region whose MapId matches; unmatched ids are
            // ignored.
            WorldCollectResponse response = value;
            foreach (ConquerMapItem map in conquerMaps)
            {
                if (map.MapId == response.MapID)
                {
                    map.CollectResponse = response;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 针对地形特产的信息反馈(32037)
    /// </summary>
    public WorldCollectResponse StateResponse
    {
        set
        {
            // Same routing as CollectResponse, but into the region's StateResponse.
            WorldCollectResponse response = value;
            foreach (ConquerMapItem map in conquerMaps)
            {
                if (map.MapId == response.MapID)
                {
                    map.StateResponse = response;
                    break;
                }
            }
        }
    }

    private void CheckCanAllCollection()
    {
        bool isCan = false;

        foreach (ConquerMapItem map in conquerMaps)
        {
            // One region with ResourceType above 0 makes the collect indicator visible; with none
            // it is hidden.
            if (map.ResourceType > 0)
            {
                isCan = true;
                break;
            }
        }
        //把总的特产显示隐藏
        if (main != null)
        {
            FunctionNotify fn = main.notifyCollection;
            if (fn != null)
            {
                Utils.SetActive(fn.gameObject, isCan);
                if (isCan)
                {
                    UIButtonEventScript us = fn.GetComponent<UIButtonEventScript>();
                    if (us)
                    {
                        us.spriteBackground.spriteName = "10121";
                    }
                    fn.SetState((byte)3); // 可收集状态
                }
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public WorldCollectListResponse Responses
    {
        set
        {
            WorldCollectListResponse response = value;
            // Type 3 carries region states for the local view and then starts the map display; in
            // the world-map view it changes nothing but the CD update. Other types update collect
            // data only when the list field is set.
            if (response.CollectType == 3)
            {
                if (!GameCache.IsWorldMap)//不是世界地图
                {
                    foreach (WorldCollectResponse resource in response.WorldCollectList)
                    {
                        StateResponse = resource;
                    }
                    // Colours are reset to the base before the occupy display paints unlock
                    // states, and the collect check runs after the states are applied.
                    InitCountryMapColor();
                    CheckCanAllCollection();
                    main.ShowIcon();
                    checkOccupyAnim();
                    Utils.SetActive(objFightingRoot, true);
                    // Clouds show once per IsShowYun flag, and not on the first entry.
                    if (!GameCache.isfirst && GameCache.IsShowYun)
                    {
                        InitYun();
                        GameCache.IsShowYun = false;
                    }
                    m_fightTips.Hide();
                }
            }
            else if (response.__isset.worldCollectList)
            {
                foreach (WorldCollectResponse resource in response.WorldCollectList)
                {
                    CollectResponse = resource;
                }
            }
            // Runs for every response type.
            CDTimeManager.instance.UpdateCDTime(255, 150);
        }
    }

    /// <summary>
    /// 增加援军次数
    /// </summary>
    /// <param name="str"></param>
    public void AddHelpMM(string str)
    {
    }

    /// <summary>
    /// 去往世界地图
    /// </summary>
    void OnGoWorld()
    {
        // Works only from the local view at level 30 or higher; IsYuanZhen is set after the world
        // scene is queued.
        if (!GameCache.IsWorldMap && PlayerManager.instance.PlayerLevel >= 30)
        {
            SceneManager.Instance.AddLockScene(SceneID.WorldMap, 0);
            main.HideShiliButton();
            GameCache.IsYuanZhen = true;
        }
    }

    public OpenWorldMapResponse worldMapResponse
    {
        set
        {
            // Marks the world view as active, which makes unlockMap and _OnReset skip their local
            // work.
            GameCache.isfirst = false;
            GameCache.IsWorldMap = true;

            if (GameCache.IsShowYun)
            {
                InitYun();
                GameCache.IsShowYun = false;
            }
            main.ShowIcon();
            OpenWorldMapResponse worldMap = value;
            main.ShowCountryInfro(worldMap);
            // Kept for FightingMap's colour restore.
            mapData = worldMap.ClanMapsMap;
            // Clans 1 to 3 are painted in order, so the last ShowCountryMap call for a region
            // comes from the highest clan listing it. HideCollectonFlag runs on each region once
            // per clan.
            for (int i = 1; i < 4; i++)
            {
                List<byte> maps = worldMap.ClanMapsMap.ContainsKey(i) ? worldMap.ClanMapsMap[i] : new List<byte>();
                foreach (ConquerMapItem map in conquerMaps)
                {
                    foreach (byte b in maps)
                    {
                        if (map.MapId == b)
                        {
                            map.ShowCountryMap(i);
                            break;
                        }
                    }
                    map.HideCollectonFlag();
                }
            }
            // FightClanId is passed as a 1-based region id.
            FightingMap(worldMap.FightClanId);
            Utils.SetActive(objFightingRoot, false);
            m_fightTips.Init(value.StartId, value.FightClanId);
            main.ShowAddtionCdTime((int)value.ValidTime);
        }
    }

    /// <summary>
    /// 人皇开始时 第一次没有过渡动画 先初始化
    /// </summary>
    private void InitYun()
    {
        // Built only while no cloud instance is held; HideCloud destroys it and clears the tween
        // list.
        if (yun == null)
        {


            TwYun = new List<TweenPosition>();
            PrefabComponentManager.ComponentConfigItem yunConfig = PrefabComponentManager.instance.GetPrefabComponentConfig(1012);
            this.yun = Utils.getInst(draggablePanel.transform.parent.gameObject, Resources.Load(yunConfig.Path) as GameObject);
            for (int i = 0; i < this.yun.transform.FindChild("up").childCount; i++)
            {
                // Only the pieces under "up" get the callback, so each of them sends HideCloud
                // when it finishes.
                TweenPosition tw = this.yun.transform.FindChild("up").GetChild(i).GetComponent<TweenPosition>();
                tw.eventReceiver = gameObject;
                tw.callWhenFinished = "HideCloud";
                TwYun.Add(tw);
            }
            // The other rows are collected without a callback.
            for (int i = 0; i < yun.transform.FindChild("down").childCount; i++)
            {
                TweenPosition tw = this.yun.transform.FindChild("down").GetChild(i).GetComponent<TweenPosition>();
                TwYun.Add(tw);
            }
            for (int i = 0; i < yun.transform.FindChild("Left").childCount; i++)
            {
                TweenPosition tw = this.yun.transform.FindChild("Left").GetChild(i).GetComponent<TweenPosition>();
                TwYun.Add(tw);
            }
            for (int i = 0; i < yun.transform.FindChild("right").childCount; i++)
            {
                TweenPosition tw = this.yun.transform.FindChild("right").GetChild(i).GetComponent<TweenPosition>();
                TwYun.Add(tw);
            }
        }
    }

    private void HideCloud()
    {
        TwYun.Clear();
        Destroy(yun);
    }

    //根据配表初始一级地图颜色
    private void InitCountryMapColor()
    {
        foreach (ConquerMapItem map in conquerMaps)
        {
            // Every region gets country colour 4, outside the clan keys 1 to 3 used by
            // worldMapResponse, as the base state.
            map.ShowCountryMap(4);
        }
    }
}

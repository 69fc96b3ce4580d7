/*
 * Loads UI scene prefabs by integer ID under the UI root and caches each one's SceneViewer. Cached
 * scenes are hidden or destroyed according to the Keep and Level values in the target scene's
 * config. A history list of visited IDs drives BackScene; a 0 entry is placed before every ID in
 * the 50100–60000 range, and a backward walk stops at it. getTopViewer picks the active cached
 * scene on the highest-ranked layer, and that scene gets _OnReset after most loads and removals.
 * Loading overlays are requested through AddLockScene and unlocked when the awaited scene ID is
 * loaded. The class also fades background music in and out, routes guide items, task targets,
 * recharge and the back key to scenes, and polls the socket for timeouts; Awake must run first,
 * because it registers the instance, builds the layer table and loads the first scene.
 */
using System;
using System.Collections.Generic;
using Assets.Script.manager.Recharge;
using com.think;
using com.think.data.cache.lockscene;
using com.think.data.function;
using com.think.data.prefab;
using com.think.data.protocol;
using com.think.data.rule;
using com.think.io;
using com.think.manager;
using com.think.manager.activite_Server;
using com.think.manager.chat;
using com.think.manager.dialog;
using com.think.manager.guide;
using LitJson;
using Logger = com.think.Logger;
using UnityEngine;

/// <summary>
/// 场景管理器
/// 1. 场景加载(缓存加载过的场景)
/// 2. 场景切换(自动隐藏被切换的场景)
/// 3. 根据需要提供场景刷新 (D3 临时处理，正常情况下 D2 的数据做出缓存和更新处理)
/// 4. 跨场景组件(仅负责声音播放)
/// </summary>
public class SceneManager : MonoBehaviour, INetStateNotify, ISceneListener, HandleGuideListener
{
    /// <summary>
    /// Named aliases for a few scene IDs, some of them taken from SceneID constants.
    /// </summary>
    public enum Scene
    {
        PAY_HELP = 61114,
        PAY_LOG = SceneID.RechargeRecordView,
        PEOPLE_CREATE = SceneID.paneMian,
        PEOPLE_PLAYER = SceneID.PlayerViewer
    }
    private static int screenWidth = 0;
    /// <summary>
    /// While the stored value is 0, reads fall back to the live Screen.width. Awake stores the size
    /// at startup, so later reads return that snapshot unless something assigns a new value.
    /// </summary>
    public static int ScreenWidth
    {
        get { return screenWidth == 0 ? Screen.width : screenWidth; }
        set { screenWidth = value; }
    }

    private static int screenHeight = 0;
    /// <summary>
    /// Same fallback as ScreenWidth: 0 means the live Screen.height is returned.
    /// </summary>
    public static int ScreenHeight
    {
        get { return screenHeight == 0 ? Screen.height : screenHeight; }
        set { screenHeight = value; }
    }

    /// <summary>
    /// Awake loads this scene last; setting it to 0 skips the initial load.
    /// </summary>
    public int firstSceneId = SceneID.LoginView;
    public int defaultSceneId = SceneID.SCENE_50110;

    public UIRoot root;
    public NoticeSceneView noticeView;
    public VersionController versionController;
    public ResponseParser Parser { get; set; }
    public SecondUpdater SecondUpdater { get; set; }
    /// <summary>
    /// Seconds that AddLockScene waits before showing a style 1 overlay that has no scene ID, so
    /// that a quick UnLockNetData can cancel the overlay before it appears.
    /// </summary>
    public float loadingDelay = 0.5f;                       //加载场景的延迟时间
    public bool IsPlayAudio { get { return mIsPlayAudio; } }
    public float fightTimeScale = 2f;                       // 战斗动作时间放大倍数
    public AudioListener audioListener;
    /// <summary>
    /// Set to true by the four-argument PlaySound and to false by StopSoundImmediate and stopAudio.
    /// PlaySound(int, bool) reads it to choose between a crossfade and a fresh start.
    /// </summary>
    private bool mIsPlayAudio;
    public Transform cachedComponentParent;
    /// <summary>
    /// OnDestroy destroys every GameObject held in this dictionary.
    /// </summary>
    public Dictionary<int, GameObject> CachedComponents
    {
        get { return cachedComponents; }
    }
    /// <summary>
    /// Created lazily by createHighLight, and set back to null by the private closeHightLight once
    /// its last entry is removed.
    /// </summary>
    private Dictionary<int, AbstractHightLight> hightLights;

    /// <summary>
    /// Incremented on each loadScene call for LoginView; this class never decrements it.
    /// </summary>
    public static int activeLoginViewConut = 0; // 同时活跃的登录view统计
    /// <summary>
    /// Current loading overlay. judgeUnLockScene and UnLockNetData forward unlock events to it, and
    /// RemoveLoading only drops this reference.
    /// </summary>
    private LoadingViewScript loadingViewer;
    /// <summary>
    /// Lock item waiting for the delayed Invoke of loadLoadingScene; UnLockNetData cancels the
    /// Invoke and clears it.
    /// </summary>
    private LockSceneItem cacheLoadItem;

    private static SceneManager instance;
    /// <summary>
    /// Resolves lazily by finding the GameObject named "Manager" when no instance is registered and
    /// VersionController.IsQuit is false. It returns null if that object or its component is
    /// absent, or while quitting.
    /// </summary>
    public static SceneManager Instance
    {
        get
        {
            if (instance == null && !VersionController.IsQuit)
            {
                GameObject manager = GameObject.Find("Manager");
                if (manager)
                {
                    instance = manager.GetComponent<SceneManager>();
                }
            }
            return instance;
        }
    }

    private bool mIsSkipDialog;
    /// <summary>
    /// Setting this to false pops the next queued dialog from DialogManager at once; setting it to
    /// true only stores the flag.
    /// </summary>
    public bool IsSkipDialog
    {
        get
        {
            return mIsSkipDialog;
        }
        set
        {
            mIsSkipDialog = value;
            if (!mIsSkipDialog)
            {
                DialogManager.instance.pop();
            }
        }
    }

    /// <summary>
    /// Acts only when the state is false. It runs the cached function guide if
    /// ISceneManager.Instance reports its flag, and pops dialogs and notices if this manager's
    /// dialog flag is set. Neither flag is reset here.
    /// </summary>
    public void setLoadingState(bool state)
    {
        if (!state)
        {
            if (ISceneManager.Instance.IsCallBackFunctionManagerByLoaded)
            {
                GuideManager.instance.processCachedFunctionGuide();
            }
            if (isCallbackDialogManagerByLoaded)
            {
                DialogManager.instance.pop();
                DialogManager.instance.popNotice();
            }
        }
    }

    /// <summary>
    /// Dispatches on item.Type. Type 9 shows the movie view. Type 10 drops scene 60029 from both
    /// cache and history and sends an operation request. Type 20 shows view 50125 and, when that
    /// load succeeds, removes SCENE_50113. Types 21 and 22 do nothing. Types 25, 26, 27 and 30 each
    /// open their own view. Any other type opens the generic guide view 50003 with eventReceiver as
    /// its back receiver.
    /// </summary>
    public void activeGuideView(GuideItem item, GameObject eventReceiver)
    {
        if (item.Type == 9)
        {
            GuideMovieView script = Instance.loadScene<GuideMovieView>(50004);
            script.GuideItem = item;
        }
        else if (item.Type == 10)
        {
            Instance.RemoveScene(60029);
            Instance.RemoveSceneId(60029);
            RequestFactory.SendOprationRequest(2, 0, 200);
        }
        else if (item.Type == 20)
        {
            SixSecView script = Instance.loadScene<SixSecView>(50125);
            if (script != null)
            {
                script.GuideItem = item;
                Instance.RemoveSceneId(SceneID.SCENE_50113);
                Instance.RemoveScene(SceneID.SCENE_50113);
            }
        }
        else if (item.Type == 21 || item.Type == 22)
        {
            return;
        }
        else if (item.Type == 25)
        {
            GuideMoneyView script = Instance.loadScene<GuideMoneyView>(60302);
            script.GuideItem = item;
        }
        else if (item.Type == 26)
        {
            GuideBoxView script = Instance.loadScene<GuideBoxView>(60303);
            script.GuideItem = item;
        }
        else if (item.Type == 27)
        {
            GuideCityView script = Instance.loadScene<GuideCityView>(60304);
            script.GuideItem = item;
        }
        else if (item.Type == 30)
        {
            GuideIconView script = Instance.loadScene<GuideIconView>(60306);
            script.GuideItem = item;
        }
        else
        {
            GuideSceneViewScript script = Instance.loadScene<GuideSceneViewScript>(50003);
            if (script)
            {
                script.OnBackEventReceiver = eventReceiver;
                script.GuideItem = item;
            }
        }
    }

    /// <summary>
    /// Same dispatch as the two-argument overload. In the generic branch, the receiver and function
    /// name are assigned only when supplied, while IsOut is always assigned.
    /// </summary>
    public void activeGuideView(GuideItem item, GameObject eventReceiver, string functionName, bool isOut)
    {
        if (item.Type == 9)
        {
            GuideMovieView script = Instance.loadScene<GuideMovieView>(50004);
            script.GuideItem = item;
        }
        else if (item.Type == 10)
        {
            Instance.RemoveScene(60029);
            Instance.RemoveSceneId(60029);
            RequestFactory.SendOprationRequest(2, 0, 200);
        }
        else if (item.Type == 20)
        {
            SixSecView script = Instance.loadScene<SixSecView>(50125);
            if (script != null)
            {
                script.GuideItem = item;
                Instance.RemoveSceneId(SceneID.SCENE_50113);
                Instance.RemoveScene(SceneID.SCENE_50113);
            }
        }
        else if (item.Type == 21 || item.Type == 22)
        {
            return;
        }
        else if (item.Type == 25)
        {
            GuideMoneyView script = Instance.loadScene<GuideMoneyView>(60302);
            script.GuideItem = item;
        }
        else if (item.Type == 26)
        {
            GuideBoxView script = Instance.loadScene<GuideBoxView>(60303);
            script.GuideItem = item;
        }
        else if (item.Type == 27)
        {
            GuideCityView script = Instance.loadScene<GuideCityView>(60304);
            script.GuideItem = item;
        }
        else if (item.Type == 30)
        {
            GuideIconView script = Instance.loadScene<GuideIconView>(60306);
            script.GuideItem = item;
        }
        else
        {
            GuideSceneViewScript script = Instance.loadScene<GuideSceneViewScript>(50003);
            if (script)
            {
                if (eventReceiver != null)
                {
                    script.OnBackEventReceiver = eventReceiver;
                }
                if (!string.IsNullOrEmpty(functionName))
                {
                    script.FunctionName = functionName;
                }
                script.IsOut = isOut;
                script.GuideItem = item;
            }
        }
    }

    /// <summary>
    /// Overwritten with LockSceneItem.Style on every AddLockScene(LockSceneItem) call.
    /// </summary>
    private byte loadType;
    public byte LoadingType { get { return loadType; } set { loadType = value; } }

    /// <summary>
    /// Resource paths indexed by PlaySound(int, bool) and loadAudioClip; replayAudio falls back to
    /// index 4.
    /// </summary>
    private readonly string[] audio_names = {
    "Audio/war_road3",
    "Audio/login",
    "Audio/open_catoon",
    "Audio/dungeon",
    "Audio/conquer",
    "Audio/worldboss",
    "Audio/6",
     "Audio/7",
    "Audio/8",
     "Audio/9",
   "Audio/10",
   "Audio/11",
   "Audio/12",
   "Audio/unionbattle",
   "Audio/countryFight"};

    private bool isExitDialog;
    public bool IsExitDialog
    {
        get { return isExitDialog; }
        set { isExitDialog = value; }
    }
    private bool isCallbackFunctionManagerByLoaded;
    public bool IsCallBackFunctionManagerByLoaded
    {
        set { isCallbackFunctionManagerByLoaded = value; }
    }
    /// <summary>
    /// Read by setLoadingState to decide whether DialogManager pops its dialog and notice queues
    /// when loading ends.
    /// </summary>
    private bool isCallbackDialogManagerByLoaded;
    public bool IsCallbackDialogManagerByLoaded
    {
        set { isCallbackDialogManagerByLoaded = value; }
    }

    /// <summary>
    /// Every instantiated scene keyed by ID, whether visible or hidden. Entries leave only through
    /// RemoveScene, which keeps a scene with Keep 1 when checkKeep is true.
    /// </summary>
    private Dictionary<int, SceneViewer> cachedScenes = new Dictionary<int, SceneViewer>();
    private Dictionary<int, GameObject> cachedComponents = new Dictionary<int, GameObject>();
    /// <summary>
    /// Navigation history used by BackScene and getSceneViewer. A 0 precedes each ID in the
    /// 50100–60000 range and marks where a backward walk stops.
    /// </summary>
    private List<int> sceneIds = new List<int>();
    /// <summary>
    /// Rewritten by SetCacheParentSceneId on every loadScene call and consumed by revertScene.
    /// </summary>
    private int mCachedParentSceneId;
    public int CacheParentSceneId
    {
        set
        {
            mCachedParentSceneId = value;
        }
    }

    /// <summary>
    /// A value of -1 means no clip is queued. StopSoundImmediate plays the queued index after a
    /// fade-out, which is how PlaySound(int, bool) switches tracks.
    /// </summary>
    private int cachedAudioClipIndex = -1;
    private bool cachedAudioLoop = true;

    /// <summary>
    /// switchGcCount counts scene destructions since the last collectGc, which resets it and
    /// records lastGcTime.
    /// </summary>
    private float lastGcTime;
    private int switchGcCount;
    private float maxWaitTime = 600f;

    /// <summary>
    /// Persisted in PlayerPrefs under "SFSG": read in Awake and written in OnDestroy.
    /// </summary>
    public int secondFromStartGame;

    /// <summary>
    /// The screen size is stored before the duplicate check, so a second manager still overwrites
    /// the static sizes before it destroys itself.
    /// </summary>
    void Awake()
    {
        ScreenHeight = Screen.height;
        ScreenWidth = Screen.width;
        // Keeps a single manager: a later copy destroys its own GameObject before it registers
        // anything. The first copy survives scene changes through DontDestroyOnLoad below.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        // Registers this object as the socket's net-state listener, so the NS_* callbacks below
        // receive connection events.
        SocketClient.instance.timeout_connect = 120;
        SocketClient.instance.NsNotify = this;
        Application.runInBackground = true;
        Application.targetFrameRate = 30;

        GuideManager.instance.IsDebug = true;
        SocketClient.instance.IsDebug = true;
        QueueCache.instance.IsDebug = true;
        Logger.handleLog = true;
        Logger.handleInfo = true;
        Logger.handleWarning = true;
        Logger.handleError = true;
        Logger.handleException = true;
        Screen.sleepTimeout = 0;
        // The instance is registered before loadScene runs at the end of Awake, so code that
        // reaches SceneManager.Instance during that first load resolves to this object.
        instance = this;
        ISceneManager.Instance.SceneManager = this;
        ISceneManager.Instance.cachedComponentParent = cachedComponentParent;
        // If the inspector field is empty, looks for a GameObject named "VersionController" and
        // hands the result, possibly null, to ISceneManager.
        if (versionController == null)
        {
            GameObject go = GameObject.Find("VersionController");
            if (go != null)
            {
                versionController = go.GetComponent<VersionController>();
            }
        }
        ISceneManager.Instance.versionController = versionController;

        //发送已安装app 标志
        int sendswitch = PlayerPrefs.GetInt(GameCache.SEND_INSTALLED_APP, 0);
        // Reads the pref with default 0, so the Android package listing runs only when the pref
        // holds 1.
        if (sendswitch == 1)
        {
            listApp();
        }

        ProtocolManager.instance.Init();
        // A missing key defaults to 1, so audio is on unless the stored value is exactly 0.
        int playAduioInt = PlayerPrefs.GetInt(GameCache.AUDIO_SETTING, 1);
        GameCache.playAduio = !(playAduioInt == 0);

        float audioBgVolume = PlayerPrefs.GetFloat(GameCache.AUDIO_BGVOLUME, 1);
        GameCache.audioBgVolume = audioBgVolume;
        GameCache.setDefaultNavipaneIndex();

        secondFromStartGame = PlayerPrefs.GetInt("SFSG", 0);

        Parser = GetComponent<ResponseParser>();
        SecondUpdater = GetComponent<SecondUpdater>();
        DontDestroyOnLoad(gameObject);
        // The layer table is built here, so getLayerIndex, getTopViewer and setCameraDepth depend
        // on Awake having run. A name that is not defined as a layer gives -1 from NameToLayer.
        LAYERS = new int[LAYER_NAMES.Length];
        for (int i = 0; i < LAYER_NAMES.Length; i++)
        {
            LAYERS[i] = LayerMask.NameToLayer(LAYER_NAMES[i]);
        }
        GuideManager.instance.registHandle(this);

        // set sdk type
        AndroidGameSdk.setSdkType(GameInfo.instance.SdkType);
        // The first scene loads after every manager and listener is set up, because loadScene
        // relies on the layer table and the prefab configs.
        if (firstSceneId != 0)
        {
            loadScene(firstSceneId);
        }
    }

    /// <summary>
    /// Only the registered instance cleans up; copies that Awake destroyed return here without
    /// touching shared state.
    /// </summary>
    void OnDestroy()
    {
        if (instance != this)
        {
            return;
        }
        if (cachedComponents.Count > 0)
        {
            foreach (GameObject item in cachedComponents.Values)
            {
                GameObject.Destroy(item);
            }
        }
        QueueCache.instance.reset();
        SocketClient.instance.Disconnect();
        PlayerPrefs.SetInt("SFSG", secondFromStartGame);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Style 2 only records LoadingType and shows nothing here. Style 1 with SceneId 0 is delayed
    /// by loadingDelay: with 0.5 the overlay appears half a second later unless UnLockNetData
    /// cancels it first. Style 1 with a scene ID, and every other style, shows the overlay at once.
    /// </summary>
    public void AddLockScene(LockSceneItem lsi)
    {
        LoadingType = lsi.Style;
        switch (lsi.Style)
        {
            case 2:
                break;
            case 1:
                if (lsi.SceneId == 0)
                {
                    cacheLoadItem = lsi;
                    Invoke("loadLoadingScene", loadingDelay);
                }
                else
                {
                    loadLoadingScene(lsi);
                }
                break;
            default:
                loadLoadingScene(lsi);
                break;
        }
    }

    /// <summary>
    /// If the scene is already cached, it is reactivated and any overlay waiting for it is
    /// unlocked, with no new overlay. Otherwise a lock item with this style and ID goes through the
    /// switch above.
    /// </summary>
    public void AddLockScene(int id, byte style)
    {
        SceneViewer sceneViewer;
        if (cachedScenes.TryGetValue(id, out sceneViewer))
        {
            if (!Utils.IsActive(sceneViewer.gameObject))
            {
                Utils.SetActive(sceneViewer.gameObject, true);
            }
            judgeUnLockScene(id);

            sceneViewer.SceneId = id;
        }
        else
        {
            LockSceneItem lsi = new LockSceneItem();
            lsi.Style = style;
            lsi.SceneId = id;
            AddLockScene(lsi);
        }
    }

    /// <summary>
    /// Builds a style 2 item with a minimum time and calls loadLoadingScene directly, because the
    /// style 2 case in AddLockScene(LockSceneItem) shows nothing.
    /// </summary>
    public void AddLockScene(float lockTime)
    {
        LockSceneItem lsi = new LockSceneItem();
        lsi.Style = 2;
        lsi.MinTime = lockTime;
        loadLoadingScene(lsi);
    }

    /// <summary>
    /// Tells the visible overlay that network data arrived, and cancels an overlay still waiting on
    /// its delay.
    /// </summary>
    public void UnLockNetData()
    {
        if (loadingViewer != null)
        {
            loadingViewer.UnLockNet();
        }
        if (cacheLoadItem != null)
        {
            CancelInvoke("loadLoadingScene");
            cacheLoadItem = null;
        }
    }

    /// <summary>
    /// 解除场景的等待
    /// </summary>
    /// <param name="id">解锁场景的id</param>
    private void judgeUnLockScene(int id)
    {
        // Only an overlay whose lock item waits for this exact scene ID is unlocked; a mismatched
        // ID leaves it in place.
        if (loadingViewer != null && loadingViewer.LockSceneItem.SceneId == id)
        {
            loadingViewer.UnLockScene();
        }
    }

    /// <summary>
    /// Drops only the reference; the overlay's GameObject and its cache entry are left as they are.
    /// </summary>
    public void RemoveLoading()
    {
        if (loadingViewer != null)
        {
            loadingViewer = null;
        }
    }

    /// <summary>
    /// Asks the overlay to close itself through OnBack; the reference stays until RemoveLoading
    /// clears it.
    /// </summary>
    public void DeleteLoading()
    {
        if (loadingViewer != null)
        {
            loadingViewer.OnBack();
        }
    }

    /// <summary>
    /// Parameterless form so that Invoke can call it by name with the delayed cacheLoadItem.
    /// </summary>
    private void loadLoadingScene()
    {
        if (cacheLoadItem != null)
        {
            loadLoadingScene(cacheLoadItem);
        }
    }
    /// <summary>
    /// Goes through loadScene, so an overlay that is already cached is reused and receives the new
    /// lock item.
    /// </summary>
    private void loadLoadingScene(LockSceneItem lsi)
    {
        loadingViewer = loadScene<LoadingViewScript>(SceneID.SCENE_50001);
        if (loadingViewer)
        {
            loadingViewer.LockSceneItem = lsi;
        }
    }

    /// <summary>
    /// Records 60002 as the parent to return to for listed IDs and sets that parent's navipane
    /// index. Example: 60010 gives parent 60002 and index 1, written only if
    /// GameCache.SceneNavipaneIndexs already has key 60002. 60083 gives parent 60017 with index 0.
    /// Any unlisted ID clears the parent to 0 and leaves the indexes alone.
    /// </summary>
    private void SetCacheParentSceneId(int currentId)
    {
        CacheParentSceneId = 60002;
        byte navipaneIndex = 0;
        switch (currentId)
        {
            case 60003:
            case 60004:
            case 60005:
            case 60017:
                navipaneIndex = 4;
                break;
            case 60010:
            case 60040:
            case 60049:
                navipaneIndex = 1;
                break;
            case 60007:
            case 60015:
            case 60020:
            case 60044:
            case 60072:
                navipaneIndex = 2;
                break;
            case 60009:
            case 60016:
            case 60067:
                navipaneIndex = 0;
                break;
            case 60083:
                CacheParentSceneId = 60017;
                break;
            default:
                CacheParentSceneId = 0; // 不缓存父窗口，不改变navipaneindex
                return;
        }
        // Reads the backing field, because the CacheParentSceneId property has only a setter.
        if (GameCache.SceneNavipaneIndexs.ContainsKey(mCachedParentSceneId))
        {
            GameCache.SceneNavipaneIndexs[mCachedParentSceneId] = navipaneIndex;
        }
    }

    /// <summary>
    /// Runs the same eviction pass as loadScene without loading the target. It returns true only
    /// when at least one cached scene was removed. It returns false for a target that is cached,
    /// has no config, has Keep of 2 or more, or finds nothing cached or deletable.
    /// </summary>
    public bool loadSceneReady(int id)
    {
        if (!cachedScenes.ContainsKey(id))
        {
            ConfigItem toItem = PrefabManager.instance.GetSceneConfigItem(id);
            if (toItem == null)
            {
                return false;
            }

            // Targets with Keep of 2 or more evict nothing and leave every cached scene visible.
            if (toItem.Keep < 2 && cachedScenes.Count > 0)
            {
                List<int> rmIds = new List<int>();
                foreach (SceneViewer sw in cachedScenes.Values)
                {
                    if (sw.Config.IsDelete(id))
                    {
                        rmIds.Add(sw.SceneId);
                    }
                    else if (sw.Config.Keep != 3 && sw.Config.Level >= toItem.Level)
                    {
                        Utils.SetActive(sw.gameObject, false);
                    }
                }
                if (rmIds.Count > 0)
                {
                    // When every cached scene is about to be removed, the placeholder SCENE_50005
                    // is loaded first and loadBlackView is set.
                    if (rmIds.Count == cachedScenes.Count)
                    {
                        loadBlackView = true;
                        loadScene(SceneID.SCENE_50005);
                    }
                    foreach (int rmId in rmIds)
                    {
                        RemoveSceneId(rmId);
                        RemoveScene(rmId, false);
                    }

                    rmIds.Clear();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Set by loadSceneReady when it loads the placeholder; loadScene removes SCENE_50005 and
    /// clears this flag after it caches a new scene.
    /// </summary>
    bool loadBlackView = false;
    /// <summary>
    /// Returns the cached viewer when one exists. Otherwise it evicts or hides other scenes,
    /// instantiates the prefab from its config path, records the ID in history and caches the
    /// viewer. It returns null when the config or the SceneViewer component is missing, or when a
    /// recharge redirect stops the load.
    /// </summary>
    public SceneViewer loadScene(int id)
    {
        Debug.LogError("SceneManager:::LoadScene:::id=" + id + " / " + Utils.getCurrentTime());
        if (id == SceneID.LoginView)
        {
            activeLoginViewConut += 1;
        }

        // The recharge entry 60080 depends on the pay type. NOT_OPEN shows a tip and returns null.
        // UC loads 60080 unchanged. XIAOMI with openPay 1 redirects to 60201 and otherwise shows
        // the tip. ALiPay starts the SDK payment when open and returns null in every case. A pay
        // type not listed falls through and loads 60080.
        if (id == 60080)
        {
            switch (GameInfo.instance.PayType)
            {
                case (int)EmunPayType.NOT_OPEN://没有开通付费功能
                    {
                        FunctionClose();
                        return null;
                    }
                case (int)EmunPayType.UC:
                    {
                        break;
                    }
                case (int)EmunPayType.XIAOMI:
                    {
                        if (RuleManager.instance.openPay == 1)
                        {
                            if (GameInfo.instance.SdkType == EmunChannelType.M4399)
                            {
                                AndroidGameSdk.enterUI(501, null, null);
                            }
                            id = 60201;
                        }
                        else
                        {
                            FunctionClose();
                            return null;
                        }
                        break;
                    }
                case (int)EmunPayType.ALiPay:
                    {
                        if (RuleManager.instance.openPay == 1)
                        {
                            AndroidGameSdk.pay(0, Utils.createTradeNo(), 0);
                        }
                        else
                        {
                            FunctionClose();
                        }
                        return null;
                    }

            }
        }
        // Runs with the possibly redirected ID and before the cache lookup, so switching to an
        // already cached scene also updates the parent recorded for revertScene.
        SetCacheParentSceneId(id);
        SceneViewer containsViewer;
        // A cached scene is only reactivated; history is not changed and no eviction runs.
        if (cachedScenes.TryGetValue(id, out containsViewer)) // 切换到缓存中的场景
        {
            if (!Utils.IsActive(containsViewer.gameObject))
            {
                Utils.SetActive(containsViewer.gameObject, true);
            }
            judgeUnLockScene(id);

            containsViewer.SceneId = id;
            debugSceneIdList();
            SceneViewer topViewer = getTopViewer();
            if (topViewer)
            {
                topViewer._OnReset();
            }
            return containsViewer;
        }
        // An ID with no config returns null before anything is hidden, removed or instantiated.
        ConfigItem toItem = PrefabManager.instance.GetSceneConfigItem(id);
        if (toItem == null)
        {
            return null;
        }

        bool isLoadBlackView = false;
        // Each cached scene whose config IsDelete reports true for the target is destroyed. Any
        // other cached scene with Keep other than 3 and a Level at or above the target's Level is
        // hidden. Example: target Level 2, a cached scene with Level 3 and Keep 0 that is not
        // deletable is hidden, while one with Keep 3 stays visible.
        if (toItem.Keep < 2 && cachedScenes.Count > 0) // 删除不驻留内存中的场景，除非是要驻留的场景的上级场景
        {
            List<int> rmIds = new List<int>();
            foreach (SceneViewer sw in cachedScenes.Values)
            {
                if (sw.Config.IsDelete(id))
                {
                    rmIds.Add(sw.SceneId);
                }
                else if (sw.Config.Keep != 3 && sw.Config.Level >= toItem.Level)
                {
                    Utils.SetActive(sw.gameObject, false);
                }
            }
            if (rmIds.Count > 0)
            {
                // The placeholder is loaded before the removals and removed again after the new
                // scene has been added to the cache.
                if (rmIds.Count == cachedScenes.Count)
                {
                    isLoadBlackView = true;
                    loadScene(SceneID.SCENE_50005); // 保留一个真实页面，否则 主城界面 添加到 UIRoot 中无法显示
                }
                foreach (int rmId in rmIds)
                {
                    RemoveSceneId(rmId);
                    RemoveScene(rmId, false);
                }

                rmIds.Clear();
            }
        }

        // Camera depths are recomputed after each instantiation, so cameras brought in by the new
        // prefab are ordered by their layers.
        GameObject sceneGo = Utils.getInst(root.gameObject, Resources.Load(toItem.Path));
        setCameraDepth(sceneGo);
        // If the prefab has no SceneViewer, the method returns null and nothing is cached or
        // recorded.
        containsViewer = sceneGo.GetComponent<SceneViewer>();
        if (containsViewer != null)
        {
            containsViewer.SceneManager = this;
            containsViewer.SceneId = id;
            containsViewer.Config = toItem;
            // History changes only for an ID that is not already in the list, so a repeated visit
            // keeps its original position.
            if (!sceneIds.Contains(id))   // 清除多余ID
            {
                // Login and logout clear the history and destroy every cached scene. The new
                // viewer is not in cachedScenes yet, so it survives this sweep.
                if (id == SceneID.LoginView || id == SceneID.SCENE_50114) // 进入登录界面、登出场景时，清空记录
                {
                    sceneIds.Clear();
                    if (cachedScenes.Count > 0)
                    {
                        List<int> cachedIds = new List<int>();
                        foreach (SceneViewer sw in cachedScenes.Values)
                        {
                            cachedIds.Add(sw.SceneId);
                        }
                        if (cachedIds.Count > 0)
                        {
                            foreach (int rmId in cachedIds)
                            {
                                RemoveSceneId(rmId);
                                RemoveScene(rmId, false);
                            }
                            cachedIds.Clear();
                        }
                    }
                }
                else if (id == SceneID.SCENE_50110 || id == SceneID.SCENE_50104 || id == SceneID.WorldMap) // 进入主城、50104 充值、50121 场景时，清除翻页记录
                {
                    sceneIds.Clear();
                }

                // The 0 marker lets BackScene and RemoveSceneId treat this ID and everything after
                // it as one group.
                if (id > 50100 && id < 60000)
                {
                    sceneIds.Add(0);
                }

                // The overlay ID SCENE_50001, and any lower ID, is never recorded, so BackScene
                // never reloads it.
                if (id > SceneID.SCENE_50001) // 记录场景ID，用于点击按键时返回上一级场景
                {
                    sceneIds.Add(id);
                }
            }
            cachedScenes.Add(id, containsViewer);

            judgeUnLockScene(id);
            // A placeholder loaded here or by loadSceneReady is removed once the real scene is
            // cached.
            if (isLoadBlackView || loadBlackView)
            {
                RemoveSceneId(SceneID.SCENE_50005);
                RemoveScene(SceneID.SCENE_50005, false); // 删除占位的黑屏页面
                loadBlackView = false;
            }
            debugSceneIdList();
            SceneViewer topViewer = getTopViewer();
            if (topViewer)
            {
                topViewer._OnReset();
            }
            return containsViewer;
        }
        return null;
    }

    private void FunctionClose()
    {
        AddTips("功能未开放");
    }

    /// <summary>
    /// Returns null both when loading fails and when the viewer is not of type T; in the second
    /// case the scene stays loaded.
    /// </summary>
    public T loadScene<T>(int id) where T : SceneViewer
    {
        SceneViewer sv = loadScene(id);
        if (sv != null)
        {
            return sv as T;
        }
        return null;
    }

    /// <summary>
    /// 根据场景ID获取当前对应的SceneViewer
    /// 为保证持续性，这里不判断当前 SceneViewer 是否在顶层。这点要注意。
    /// </summary>
    /// <param name="id">场景ID</param>
    /// <returns>场景上的 SceneViewer 脚本</returns>
    public SceneViewer getSceneViewer(int id)
    {
        // Requires the ID in both history and cache, so a scene that is cached but never recorded,
        // or dropped from history, returns null.
        SceneViewer sv;
        if (sceneIds.Contains(id) && cachedScenes.TryGetValue(id, out sv))
        {
            return sv;
        }
        return null;
    }

    /// <summary>
    ///为保证持续性，这里不判断当前 SceneViewer 是否在顶层。这点要注意。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public T getSceneViewer<T>(int id) where T : SceneViewer
    {
        // Same lookup as the non-generic version; a viewer of another type also returns null.
        SceneViewer sv;
        if (sceneIds.Contains(id) && cachedScenes.TryGetValue(id, out sv))
        {
            return sv as T;
        }
        return null;
    }

    /// <summary>
    /// Removes only the last occurrence of the ID. For an ID in the 50100–60000 range it also
    /// removes the entry just before it. Example: [60002, 0, 50115] loses 50115 and its 0, leaving
    /// [60002].
    /// </summary>
    public void RemoveSceneId(int id)
    {
        if (sceneIds.Contains(id))
        {
            int len = sceneIds.Count - 1;
            for (int i = len; i >= 0; i--)
            {
                if (id == sceneIds[i])
                {
                    sceneIds.RemoveAt(i);
                    if (id > 50100 && id < 60000)
                    {
                        sceneIds.RemoveAt(i - 1); // 由于插入了一个占位的 0 ，所以，当 id 为关卡类场景，且要移除时，多移除一个 0
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// loadScene calls SetCacheParentSceneId and may record a new parent, which the reset below
    /// then clears.
    /// </summary>
    public void revertScene()
    {
        if (mCachedParentSceneId != 0)
        {
            loadScene(mCachedParentSceneId);
            mCachedParentSceneId = 0;
        }
    }

    /// <summary>
    /// Passes false, so the scene is destroyed whatever its Keep value.
    /// </summary>
    public void RemoveScene(int id)
    {
        RemoveScene(id, false);
    }

    /// <summary>
    /// The viewer is flagged and keepComponent runs before its object is hidden. With checkKeep
    /// true and Keep 1, the scene stays cached and hidden until a later loadScene reactivates it.
    /// Each destruction counts toward the collection threshold.
    /// </summary>
    public void RemoveScene(int id, bool checkKeep)
    {
        Debug.Log("SceneManager:::RemoveScene:::id=" + id);
        SceneViewer sv;
        if (cachedScenes.TryGetValue(id, out sv))
        {
            sv.IsCallRemove = true;
            sv.keepComponent();
            Utils.SetActive(sv.gameObject, false);
            if (!checkKeep || (checkKeep && sv.Config.Keep != 1))
            {
                GameObject.Destroy(sv.gameObject);
                cachedScenes.Remove(id);

                switchGcCount++;
                callGc();
            }

            // The top scene is reset even when the removed scene was only hidden.
            SceneViewer topViewer = getTopViewer();
            if (topViewer)
            {
                topViewer._OnReset();
            }
        }
    }

    public float minGcDuration = 30; //gc进行最小时间间隔
    /// <summary>
    /// With the default of 3, every third destroyed scene triggers collectGc.
    /// </summary>
    public int minGcSwitchSceneSum = 3; //gc调用的最小场景移除次数

    /// <summary>
    /// The trigger is based only on the count of destroyed scenes.
    /// </summary>
    public void callGc()
    {
        if (switchGcCount >= minGcSwitchSceneSum)
        {
            collectGc();
        }
    }

    /// <summary>
    /// Unloads unused resources and forces a managed collection. It can be called directly and also
    /// resets the scene counter.
    /// </summary>
    public void collectGc()
    {
        lastGcTime = Time.time;
        switchGcCount = 0;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Reloads every history entry after the last 0, in their original order. Example: [60002,
    /// 60010] holds no 50100–60000 ID, so 50110 is loaded first, then 60002, then 60010. [60002, 0,
    /// 50115, 60010] reloads 50115, then 60010. An empty history loads 50110.
    /// </summary>
    public void BackScene()
    {
        debugSceneIdList();

        // Any ID in the 50100–60000 range anywhere in the history counts, not only one after the
        // last 0.
        bool sceneIdsHasDungeon = false;
        for (int i = 0, len = sceneIds.Count; i < len; i++)
        {
            if (sceneIds[i] > 50100 && sceneIds[i] < 60000)
            {
                sceneIdsHasDungeon = true;
                break;
            }
        }

        // Walks backwards and stops at the first 0, so only the newest group is rebuilt.
        if (sceneIds.Count > 0)
        {
            int len = sceneIds.Count - 1;
            List<int> backSceneIds = new List<int>();
            for (int i = len; i >= 0; i--)
            {
                int sceneId = sceneIds[i];
                if (sceneId != 0)
                {
                    backSceneIds.Add(sceneId);
                }
                else
                {
                    break;
                }
            }
            if (!sceneIdsHasDungeon)
            { // 如果不包含关卡类页面，则强制加载主城
                backSceneIds.Add(SceneID.SCENE_50110);
            }
            len = backSceneIds.Count - 1;

            // The IDs were collected newest first, so iterating in reverse reloads them oldest
            // first.
            for (int i = len; i >= 0; i--)
            {
                int id = backSceneIds[i];
                loadScene(id);
            }
            backSceneIds.Clear();
        }
        else
        {
            loadScene(SceneID.SCENE_50110);
        }
        SceneViewer osv = getTopViewer();
        if (osv != null)
        {
            osv._OnReset();
        }
    }

    /// <summary>
    /// Has an empty body, so every call to it does nothing.
    /// </summary>
    private void debugSceneIdList()
    {
    }

    /// <summary>
    /// Among active cached scenes whose layer is not in CameraMaskControl's excluded set, picks the
    /// one whose layer comes latest in LAYER_NAMES. On equal rank, the first one enumerated wins.
    /// It returns null when no scene qualifies.
    /// </summary>
    public SceneViewer getTopViewer()
    {
        int maxLayerIndex = -1;
        SceneViewer topViewer = null;
        foreach (SceneViewer sv in cachedScenes.Values)
        {
            if (Utils.IsActive(sv.gameObject, false) && !CameraMaskControl.isInExpLayer(sv.gameObject.layer))
            {
                int layer = sv.gameObject.layer;
                int layerIndex = getLayerIndex(layer);
                // A strict comparison, so a scene on an unlisted layer (rank 0) can win only when
                // no other candidate has a higher rank.
                if (layerIndex > maxLayerIndex)
                {
                    maxLayerIndex = layerIndex;
                    topViewer = sv;
                }
            }
        }
        if (cachedScenes.Count == 0)
        {
            Debug.LogWarning("!!!error, scene is empty");
        }
        Debug.Log("Sceneviewer::::getTopViewer=" + topViewer);

        return topViewer;
    }

    /// <summary>
    /// Does nothing while audio is off. If a different index than the queued one is requested
    /// during playback, it queues the new index and fades out. StopSoundImmediate then plays the
    /// queued index. If nothing is playing, it loads the clip and fades it in.
    /// </summary>
    public void PlaySound(int clipIndex, bool loop)
    {
        //如果没声音, 就不播放
        if (GameCache.playAduio)
        {
            //本来就播放 背景声音时，如果仅仅是背景声音切换，则停止原来的声音再播放
            if (mIsPlayAudio && cachedAudioClipIndex != clipIndex)
            {
                // The fresh-start branch below does not update cachedAudioClipIndex. Example:
                // playing index 2 from silence leaves the queued index at -1, so a later call with
                // index 2 during playback still fades out and restarts it.
                cachedAudioClipIndex = clipIndex;
                cachedAudioLoop = loop;
                StopSound();
            }
            else if (!mIsPlayAudio)
            {
                AudioClip clip = Resources.Load(audio_names[clipIndex]) as AudioClip;
                if (clip != null)
                {
                    PlaySound(clip, loop);
                }
            }
        }
    }

    /// <summary>
    /// Returns null for an index outside audio_names or a path that does not load as an AudioClip.
    /// </summary>
    public AudioClip loadAudioClip(int clipIndex)
    {
        if (clipIndex >= 0 && clipIndex < audio_names.Length)
        {
            AudioClip clip = Resources.Load(audio_names[clipIndex]) as AudioClip;
            return clip;
        }
        return null;
    }

    /// <summary>
    /// Starts the clip at volume 0 and fades it in over 3 seconds to GameCache.audioBgVolume. Any
    /// TweenVolume still running is destroyed first, so a fade-out cannot fight the fade-in.
    /// </summary>
    private void PlaySound(AudioClip clip, bool loop)
    {
        //如果没声音, 就不播放
        if (GameCache.playAduio)
        {
            PlaySound(clip, 1, 0, loop);
            TweenVolume tp = gameObject.GetComponent<TweenVolume>();
            if (tp != null)
            {
                DestroyImmediate(tp);
            }
            tp = gameObject.AddComponent<TweenVolume>();
            tp.from = 0;
            tp.to = GameCache.audioBgVolume;
            tp.duration = 3.0f;
            tp.eventReceiver = gameObject;
            tp.callWhenFinished = "removeTweenVolume";
            tp.Play(true);
        }
    }

    private AudioClip mAudioClip;
    private bool mLoop;

    /// <summary>
    /// Stores the clip and loop flag even while audio is off, so replayAudio can restart it after
    /// audio is turned back on.
    /// </summary>
    public void PlaySound(AudioClip clip, float pitch, float volume, bool loop)
    {
        mAudioClip = clip;
        mLoop = loop;
        //如果没声音, 就不播放
        if (GameCache.playAduio)
        {
            // Adds an AudioSource to the listener's GameObject the first time one is missing.
            AudioSource source = audioListener.audio;
            if (source == null)
            {
                source = audioListener.gameObject.AddComponent<AudioSource>();
            }

            source.pitch = pitch;
            source.loop = loop;
            source.clip = clip;
            // The source starts silent; the TweenVolume added by the two-argument overload raises
            // the volume.
            source.volume = 0;
            source.enabled = true;
            source.Play();
            mIsPlayAudio = true;
        }
    }

    /// <summary>
    /// Fades from the background volume to 0 over 1.5 seconds, then calls StopSoundImmediate
    /// through the tween's finish callback.
    /// </summary>
    public void StopSound()
    {
        // Unity's overloaded bool is false for a destroyed component, so a call after destruction
        // returns before touching gameObject.
        if (!this)
        {
            return;
        }
        TweenVolume tp = gameObject.GetComponent<TweenVolume>();
        if (tp != null)
        {
            DestroyImmediate(tp);
        }
        tp = gameObject.AddComponent<TweenVolume>();
        tp.duration = 1.5f;
        tp.from = GameCache.audioBgVolume;
        tp.to = 0;
        tp.eventReceiver = gameObject;
        tp.callWhenFinished = "StopSoundImmediate";
        tp.Play(true);
    }

    /// <summary>
    /// Stops the source right away, with no fade.
    /// </summary>
    public void StopSoundImmediate()
    {
        AudioSource source = audioListener.audio;
        if (source == null)
        {
            source = audioListener.gameObject.AddComponent<AudioSource>();
        }

        source.clip = null;
        source.Stop();
        mIsPlayAudio = false;
        // When a track switch is queued, playback continues with the queued index instead of
        // staying silent.
        if (cachedAudioClipIndex != -1)
        {
            PlaySound(cachedAudioClipIndex, cachedAudioLoop);
        }
    }

    /// <summary>
    /// Falls back to index 4 in audio_names when no clip has been played yet, and plays through the
    /// fade-in overload.
    /// </summary>
    public void replayAudio()
    {
        if (mAudioClip == null)
        {
            mAudioClip = Resources.Load(audio_names[4]) as AudioClip;
        }
        PlaySound(mAudioClip, mLoop);
    }

    /// <summary>
    /// Stops without a fade and without playing a queued index, unlike StopSound.
    /// </summary>
    public void stopAudio()
    {
        AudioSource source = audioListener.audio;
        if (source == null)
        {
            source = audioListener.gameObject.AddComponent<AudioSource>();
        }

        source.Stop();
        mIsPlayAudio = false;
    }

    /// <summary>
    /// Finish callback of the fade-in tween; it removes the finished tween component.
    /// </summary>
    private void removeTweenVolume()
    {
        TweenVolume tp = gameObject.GetComponent<TweenVolume>();
        if (tp)
        {
            DestroyImmediate(tp);
        }
    }


    //----------------------- depth自动设置 ----------------------
    private int[] LAYERS;
    /// <summary>
    /// Later names rank higher: getTopViewer and camera depth both use the position in this array.
    /// </summary>
    private readonly string[] LAYER_NAMES = {
        "Game-Drag",
        "Game", 
        "Main", 
        "Task",
        "Clan",
        "PVE", 
        "KuaFu",
        "Second",
        "Third",
        "Four",
        "Pay", 
        "PayHelp", 
        "Guide", 
        "Dialog", 
        "Notice",
        "Announcement",
        "Loading",
        "FPS"
    };
    /// <summary>
    /// Each UI camera gets depth equal to four times its layer's index. Example: a camera on
    /// "Guide", index 12, gets depth 48; a camera on an unlisted layer gets 0.
    /// </summary>
    void setCameraDepth(GameObject sceneRoot)
    {
        List<UICamera> cameras = UICamera.CameraList;
        if (cameras != null)
        {
            foreach (var camera in cameras)
            {
                // 由于只有特定情况下才插入 黑色 遮罩等功能页，特意调整 Depth 为原四倍
                camera.camera.depth = getLayerIndex(camera.gameObject.layer) * 4;
            }
        }
    }

    /// <summary>
    /// A linear search through the layer table built in Awake.
    /// </summary>
    int getLayerIndex(int layer)
    {
        for (int i = 0; i < LAYERS.Length; i++)
        {
            if (layer == LAYERS[i])
            {
                return i;
            }
        }
        // An unlisted layer returns 0, the same rank as "Game-Drag".
        return 0;
    }

    /**
     * 点击没有开放的功能入口，提示如下信息
     */
    public void LockFunction()
    {
        FunctionClose();
    }

    /// <summary>
    /// Shows the text as a message dialog with no callback target.
    /// </summary>
    public void AddTips(string str)
    {
        DialogManager.instance.OpenMessage(str, null);
    }

    public void GetTaskGuide(string QuestTarget)
    {
        GetTaskGuide(QuestTarget, true);
    }

    /// <summary>
    /// QuestTarget is a list of integers separated by '#', the first of which is the target ID, so
    /// int.Parse throws if the first segment is not an integer. Example: "60071#3" caches [60071,
    /// 3] in GameCache before dispatching on 60071.
    /// </summary>
    public void GetTaskGuide(string QuestTarget, bool isAddLoading)
    {
        string[] str = QuestTarget.Split('#');
        int id = int.Parse(str[0]);
        int len = str.Length;
        if (len > 1)
        {
            // The material collection target caches [id, map, third value] and opens its view with
            // MapId set. It returns before OnFunction runs.
            if (id == SceneID.MaterialCollection) // 任务跳转界面出现异常，需特殊处理
            {
                int sceneId = int.Parse(str[1]);
                GameCache.cachedSceneInfoFromTask = new int[3];
                GameCache.cachedSceneInfoFromTask[0] = id;
                GameCache.cachedSceneInfoFromTask[1] = sceneId;
                // A missing or non-numeric third segment is swallowed, and that slot stays 0.
                try
                {
                    GameCache.cachedSceneInfoFromTask[2] = int.Parse(str[2]);
                }
                catch (Exception)
                {

                }
                MaterialCollectionViewScript script = Instance.loadScene<MaterialCollectionViewScript>(SceneID.MaterialCollection);
                script.MapId = sceneId;
                return;
            }
            // Every segment is cached as an integer, so a non-numeric segment throws here.
            GameCache.cachedSceneInfoFromTask = new int[len];
            for (int i = 0; i < len; i++)
            {
                GameCache.cachedSceneInfoFromTask[i] = int.Parse(str[i]);
            }
        }
        else
        {
            // A target with a single segment clears any earlier cached task info.
            GameCache.cachedSceneInfoFromTask = null;
        }
        // Runs for every target except the material collection path, before the switch below.
        FunctionManager.instance.OnFunction(id);

        // 60071 and SCENE_60501 send server requests instead of loading a scene. 60230 triggers
        // function 90006 and loads nothing here.
        switch (id)
        {
            case 60071:
                RequestFactory.SendThroughDungeonRequest((int)EmunOperType.RECURSIVE_DIG, 20000, 0, 0);
                break;
            case SceneID.SCENE_60501:
                RequestFactory.sendBloodyBattleRequest((int)EmunOperType.GET_BLOODY_BATTLE_MAP);
                break;
            case 60230:
                // 前置条件
                FunctionManager.instance.OnFunction(90006);
                break;
            // With isAddLoading, IDs below 60001 go through AddLockScene with style 0. A cached
            // scene is reactivated at once; otherwise an overlay waiting for that ID is shown
            // immediately.
            default:
                if (isAddLoading && id < 60001)
                {
                    AddLockScene(id, 0);
                }
                else
                {
                    loadScene(id);
                }
                break;
        }
    }

    /// <summary>
    /// Attaches a highlight prefab to t. Type 0 or 1 uses prefab 7002, type 2 uses 7003 and type 3
    /// uses 7117. The object is named with the ID appended and registered under that ID.
    /// </summary>
    public void createHighLight(int hightLightId, Transform t, byte hightLightType, byte hightLightBoundsType, float duration)
    {
        if (hightLights == null)
        {
            hightLights = new Dictionary<int, AbstractHightLight>();
        }
        else
        {
            // A second request with an ID that is already registered is ignored while the first
            // highlight is still registered.
            if (hightLights.ContainsKey(hightLightId))
            {
                return;
            }
        }
        AbstractHightLight hightLight = null;
        // For a positive duration, each branch hands the highlight its own close timer before
        // create runs.
        if (hightLightType < 2)
        {
            GameObject trailRootB = Utils.getInst(t.gameObject, PrefabComponentManager.instance.GetPrefabComponent(7002));
            hightLight = trailRootB.GetComponent<GuideHightLight>();
            if (duration > 0)
            {
                hightLight.close(duration, hightLightId, gameObject);
            }
            hightLight.create(t, hightLightBoundsType);

        }
        else if (hightLightType == 2)
        {
            GameObject trailRootB = Utils.getInst(t.gameObject, PrefabComponentManager.instance.GetPrefabComponent(7003));
            hightLight = trailRootB.GetComponent<GuideHightLightCircle>();
            if (duration > 0)
            {
                hightLight.close(duration, hightLightId, gameObject);
            }
            hightLight.create(t, hightLightBoundsType);
        }
        else if (hightLightType == 3)
        {
            GameObject trailRootB = Utils.getInst(t.gameObject, PrefabComponentManager.instance.GetPrefabComponent(7117));
            hightLight = trailRootB.GetComponent<GuideHightLightCircle>();
            if (duration > 0)
            {
                hightLight.close(duration, hightLightId, gameObject);
            }
            hightLight.create(t, hightLightBoundsType);
        }
        hightLight.gameObject.name += hightLightId;
        hightLights.Add(hightLightId, hightLight);
        if (duration > 0)
        {
            Invoke("closeHightLight", duration);
        }
    }

    /// <summary>
    /// Destroys the highlight's object if it is still alive, then drops the entry. An unknown ID or
    /// an empty registry is ignored.
    /// </summary>
    public void closeHightLight(int hightLightId)
    {
        AbstractHightLight hightLight;
        if (hightLights != null && hightLights.TryGetValue(hightLightId, out hightLight))
        {
            if (hightLight)
            {
                Destroy(hightLight.gameObject);
            }
            hightLights.Remove(hightLightId);
        }
    }

    /// <summary>
    /// Removes the entry by the highlight's own Id without destroying anything.
    /// </summary>
    private void closeHightLight(AbstractHightLight ahl)
    {
        if (hightLights != null)
        {
            hightLights.Remove(ahl.Id);

            // A registry that is left empty is discarded, and createHighLight builds a new one on
            // its next call.
            if (hightLights.Count == 0)
            {
                hightLights = null;
            }

        }
    }

    /**
     * 获取已安装的应用
     * */
    public void listApp()
    {
        // Calls listInstalledPackage on the current Unity Android activity; a Java exception is
        // caught and only its message is logged.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                try
                {
                    jo.Call("listInstalledPackage");

                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message);
                }
            }
        }
    }

    /**
     * android 回调当前已安装app
     */
    private void callbackAndroid(String message)
    {
        // Stores at most 1000 characters of the reply. Example: a 1500-character message keeps its
        // first 1000.
        if (message.Length <= 1000)
        {
            GameCache.installedapp = message;
        }
        else
        {
            GameCache.installedapp = message.Substring(0, 1000);
        }
    }

    /// <summary>
    /// Connect, receive and send errors reported by the socket get no handling in this class.
    /// </summary>
    public void NS_ErrorConnect()
    {
    }

    public void NS_ErrorReceive()
    {
    }

    public void NS_ErrorSend()
    {
    }

    /// <summary>
    /// Both dialog buttons route to OnApplyOk, so the dialog's only outcome is quitting.
    /// </summary>
    public void NS_Reset()
    {
        DialogManager.instance.OpenDialog(GameCache.message, gameObject, "OnApplyOk", "OnApplyOk");
    }

    /// <summary>
    /// Sends the exit request, exits the SDK and saves chat logs, all before Application.Quit.
    /// </summary>
    void OnApplyOk()
    {
        RequestFactory.sendExitGameRequest(null);
        AndroidGameSdk.exitSdk();
        ChatManager.instance.AllFriendChatLogSave();
        Application.Quit();
    }

    /// <summary>
    /// Polls the socket every 5 seconds after a 1-second delay; the guard keeps a second call from
    /// adding another schedule.
    /// </summary>
    public void NS_StartTick()
    {
        if (!IsInvoking("checkNetState"))
        {
            InvokeRepeating("checkNetState", 1f, 5f);
        }
    }

    /// <summary>
    /// Cancels polling only when it is scheduled.
    /// </summary>
    public void NS_StopTick()
    {
        if (IsInvoking("checkNetState"))
        {
            CancelInvoke("checkNetState");
        }
    }

    /// <summary>
    /// Invoked by name through InvokeRepeating.
    /// </summary>
    void checkNetState()
    {
        SocketClient.instance.checkTimeout();
    }

    public void NS_TimeOutConnect()
    {
    }

    public void NS_TimeOutReceive()
    {
    }

    public void NS_TimeOutSend()
    {
    }

    /// <summary>
    /// Resets the request queue, disconnects, clears activity buttons and notices, and drops
    /// SCENE_50113 and SCENE_50124 from cache and history. It then closes a live login view and
    /// loads a fresh one. Loading LoginView as a new scene clears the history and every cached
    /// scene.
    /// </summary>
    public void ReLogin()
    {
        QueueCache.instance.reset();
        SocketClient.instance.Disconnect();
        Instance.Release();
        instance.noticeView.Clrear();
        Instance.RemoveScene(SceneID.SCENE_50113, false);
        Instance.RemoveSceneId(SceneID.SCENE_50113);
        Instance.RemoveScene(SceneID.SCENE_50124, false);
        Instance.RemoveSceneId(SceneID.SCENE_50124);
        // Only when LoginViewScript.Exit is set is the existing login view closed through OnBack.
        if (LoginViewScript.Exit)
        {
            LoginViewScript.Instance.OnBack();
        }
        Instance.loadScene<LoginViewScript>(SceneID.LoginView);
    }

    /// <summary>
    /// Guide callback; it only records the latest guide ID in GameCache.
    /// </summary>
    public void handleGuide(int guideId)
    {
        GameCache.lastestGuideId = guideId;
    }

    /// <summary>
    /// openPay 2 hands off to the special channel path before the pay type is checked.
    /// </summary>
    public void Recharge()
    {
        if (RuleManager.instance.openPay == 2)
        {
            ChannelUtil.SpecialChannel();
            return;
        }
        // The NOT_OPEN, XIAOMI and ALiPay failure paths read tips 0, 1 and 2, so those paths need
        // at least three tip items.
        List<RechargeTipItem> tips = RechargeTipManager.instance.Items;
        switch (GameInfo.instance.PayType)
        {
            case (int)EmunPayType.NOT_OPEN://没有开通付费功能
                {
                    DialogManager.instance.OpenDialog(tips[0].content);
                    return;
                }
            case (int)EmunPayType.UC:
                {
                    Instance.loadScene(60080);
                    break;
                }
            case (int)EmunPayType.XIAOMI:
                {
                    if (RuleManager.instance.openPay == 1)
                    {
                        if (GameInfo.instance.SdkType == EmunChannelType.M4399)
                        {
                            AndroidGameSdk.enterUI(501, null, null);
                        }
                        Instance.loadScene(60201);
                    }
                    else
                    {
                        DialogManager.instance.OpenDialog(tips[1].content);
                    }
                    break;
                }
            case (int)EmunPayType.ALiPay:
                {
                    if (RuleManager.instance.openPay == 1)
                    {
                        AndroidGameSdk.pay(0, Utils.createTradeNo(), 0);
                    }
                    else
                    {
                        DialogManager.instance.OpenDialog(tips[2].content);
                    }

                    break;
                }

        }
    }

    /**
     * 用户中心
     * uiType 1000:渠道选择页,1001:默认首页
     * */
    public void UserCenter(int uiType = 1001)
    {
        // Opens the SDK user center only when GameInfo enables it; 1001 is the default page per
        // the note above.
        if (GameInfo.instance.UserCenter)
        {
            AndroidGameSdk.enterUI(uiType,null,null);
        }
    }

    /// <summary>
    /// Flips on each call, so every second call is ignored: the first call is handled, the second
    /// returns and resets, the third is handled.
    /// </summary>
    private bool isProcessBackKey = false;
    // back key 事件捕获
    public void ProcessBackKey()
    {
        if (isProcessBackKey)
        {
            isProcessBackKey = false;
            return;
        }
        isProcessBackKey = true;

        // A top scene with ID above 60000, or SCENE_50002, closes itself through OnBack.
        SceneViewer ss = getTopViewer();
        if (ss != null && (ss.SceneId > 60000 || ss.SceneId == SceneID.SCENE_50002))
        {
            // 60218, 60219 and the exit views 60101–60103 opened by LoadExitView do not close; the
            // key falls through to exit handling instead.
            if (ss.SceneId != 60219 && ss.SceneId != 60218 &&
                ss.SceneId != 60101 && ss.SceneId != 60102 && ss.SceneId != 60103)
            {
                ss.OnBack();
                return;
            }
        }
        // -------------------------------- 通过 X 键退出游戏 ----------------------------------------
        if (GameInfo.instance.UseSdkExitUI)
        {
            AndroidGameSdk.exitSdk();//sdk提供退出
        }
        else
        {
            Instance.LoadExitView();
        }
    }

    public void LoadExitView(bool isChangeUser = false)
    {
        // Outside the game, the exit view 60101 is always shown.
        if (GameCache.IsInGame)
        {
            // The threshold is the adviserQianDaoCount of the last entry in the ExitConfig JSON,
            // compared against the player's qiao_dao_num property.
            int qiaoDaoCount = Convert.ToInt32(com.think.data.cache.player.PlayerManager.instance.GetProperty(com.think.data.cache.player.Property.qiao_dao_num));

            String msg = Instance.versionController.loadText("ExitConfig");
            ExitAdviserTipConfig exitConfig = JsonMapper.ToObject<ExitAdviserTipConfig>(msg);

            // With a MorrowAward present, view 60103 always receives the award response. It also
            // receives the exit config when the count is below the threshold.
            if (GameCache.MorrowAward != null)
            {
                ExitViewScript script = loadScene<ExitViewScript>(60103);
                if (isChangeUser && script != null)
                {
                    script.isChangeUser = true;
                }
                if (script != null)
                {
                    //如果大于签到的次数，则不签到
                    if (qiaoDaoCount < exitConfig.adviserTipConfigs[exitConfig.adviserTipConfigs.Count - 1].adviserQianDaoCount)
                    {
                        // Example: with a threshold of 7 and a count of 3, the config is passed;
                        // with a count of 7, it is not.
                        script.setExitConfig(exitConfig, qiaoDaoCount);
                    }
                    script.Response = GameCache.MorrowAward;
                }
            }
            else
            {
                // Without an award, a count below the threshold shows 60102 with the config;
                // otherwise 60101 is shown.
                if (qiaoDaoCount < exitConfig.adviserTipConfigs[exitConfig.adviserTipConfigs.Count - 1].adviserQianDaoCount)
                {
                    ExitViewScript script = loadScene<ExitViewScript>(60102);
                    if (isChangeUser && script != null)
                    {
                        script.isChangeUser = true;
                    }
                    if (script != null)
                    {
                        script.setExitConfig(exitConfig, qiaoDaoCount);
                    }
                }
                else
                {
                    ExitViewScript script = Instance.loadScene<ExitViewScript>(60101);
                    if (isChangeUser && script != null)
                    {
                        script.isChangeUser = true;
                    }
                }
            }
        }
        else
        {
            Instance.loadScene(60101);
        }
    }

    public void processFightResponse()
    {
        // The fight view must be in both history and cache for the response to reach it.
        Pve3FightView fightViewer = Instance.getSceneViewer<Pve3FightView>(SceneID.Pve3FightView);
        if (fightViewer != null)
        {
            //最后的血战，最后只是副本，没有战报战斗数据类
            //判断当前场景种存在血战，而且返回的创建的id和最后的区分
            //等于是最后一场，没有战报，执行下面代码
            if (GameCache.bloodBattleFightLogId == GameCache.fightResp.Id)
            {
                // When the response matches the recorded bloody-battle log ID, the ID is reset and
                // only the loading overlay is shown; the response is not passed to the view.
                GameCache.bloodBattleFightLogId = 0;
                loadFightScene();
                return;
            }

            // The last response shows the overlay and is still passed to the fight view.
            if (GameCache.fightResp.IsLast)
            {
                loadFightScene();
            }
            fightViewer.FightResponse = GameCache.fightResp;
        }
        else
        {
            // With no fight view, the overlay is shown first. On success the winning general is
            // marked on the new dungeon map, unless IsFightStrategy is 1, or on the normal level
            // view, which also closes its task target.
            loadFightScene();
            if (GameCache.fightResp.IsSucc)
            {
                if (GameCache.IsNewDungeon)
                {
                    if (GameCache.fightResp.IsFightStrategy != 1)
                    {
                        DungeonMapViewScript dmvs = Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (dmvs)
                        {
                            dmvs.SetDungeonGeneralIsSucc(GameCache.fightResp.General_id);
                        }
                    }
                }
                else
                {
                    NormalLevelView nv = Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
                    if (nv)
                    {
                        nv.SetDungeonGeneralIsSucc(GameCache.fightResp.General_id);
                        nv.CloseTaskTarger();
                    }
                }
            }
        }
    }

    /// <summary>
    /// A style 9 item goes through the default branch of AddLockScene, so the overlay appears at
    /// once and unlocks when scene 50106 loads.
    /// </summary>
    public void loadFightScene()
    {
        LockSceneItem lsi = new LockSceneItem();
        lsi.SceneId = 50106;
        lsi.Style = 9;
        AddLockScene(lsi);
    }

    /**
	 * 清除动态添加的按钮功能
    **/
    public void Release() {
        // Clears the buttons that ActiviteManager added at runtime.
        ActiviteManager.instance.clear();
    }

    /// <summary>
    /// On resume, polling restarts only if the socket is disconnected and no poll is scheduled. On
    /// pause, the current time is recorded.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            if (!SocketClient.instance.IsConnected && !IsInvoking("checkNetState"))
            {
                NS_StartTick();
            }
        }
        else
        {
            currentTime = Utils.getCurrentTime();
        }
    }
    float currentTime = 0.0f;
}

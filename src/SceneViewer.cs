/*
 * Base class for a UI scene. When it wakes, it builds child component viewers from the parallel
 * ComponentIds and ComponentParents arrays, reusing cached instances for components configured to
 * be kept. While enabled, it registers itself with the package, task, general and cooldown cache
 * managers for whichever updater interfaces the concrete subclass implements. Closing goes through
 * OnBack or OnRevert, which can wait for a reverse tween before removing the scene; a flag stops
 * OnDestroy from running the teardown a second time. It also queues operational tips into
 * registered tip slots and shows server hint messages one at a time, half a second apart.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.think.messages;
using com.think.data.prefab;
using com.think.data;
using com.think.data.switchScene;
using com.think.data.cache;
using com.think.data.cache.task;
using com.think.data.cache.package;
using com.think.data.cache.general;
using com.think.data.cache.cd;

public abstract class SceneViewer : MonoBehaviour
{
	public static readonly string EndTipFunctionName = "OnEndTip";
	public SceneManager SceneManager { get; set; }

	private int sceneId;
	/// <summary>
	/// Setting the id also pushes it to every built component and picks the navigation pane, so
	/// components must already exist, which holds once Awake has run initComponent.
	/// </summary>
	public int SceneId { get { return sceneId; } set { sceneId = value; setSceneId(); } }
	public bool IsFullScreen;//是否全屏显示
	public bool IsExcept;//是否忽略切面容
	public bool IsCallRemove { get; set; }
	public ConfigItem Config { get;  set; }
	public int[] ComponentIds;
	public Transform[] ComponentParents;
	protected ComponentViewer[] components;
	public GameObject background;

	private bool isCallOnBack;

	/// <summary>
	/// 场景相应的摄像机
	/// </summary>
	private Camera mCamera;
	/// <summary>
	/// Resolved lazily from this object's layer; if no camera is found the field stays null and the
	/// lookup is repeated on the next access.
	/// </summary>
	public Camera CurrentCamera {
		get {
			if(mCamera==null){
				mCamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
			}
			return mCamera;
		}
	}

	void Awake()
	{
		// Components are built before the ResolutionAdapter is ensured, so a subclass's _OnAwake
		// sees its components but not necessarily the adapter.
		_OnAwake();
		ResolutionAdapter adapt=this.GetComponent<ResolutionAdapter>();
		if(adapt==null){
			this.gameObject.AddComponent<ResolutionAdapter>();
		}
	}

	void Start()
    {
        _OnStart();
    }

    void OnDestroy()
    {
        // When OnScaleBackward or OnScaleRevert has already run the teardown, it is skipped here
        // so the scene is not removed twice.
        if (!isCallOnBack)
        {
            _OnDestroy();
        }
    }

	void OnEnable()
	{
		_OnEable();
	}

	void OnDisable()
	{
		_OnDisable();
	}

    #region 按钮事件
    public virtual void OnBack()
    {
        UITweener tween = gameObject.GetComponent<UITweener>();
        // Only a tween whose event receiver is this object will call back into it by name, so any
        // other tween is ignored and the close happens at once.
        if(tween!=null&&tween.eventReceiver==gameObject)
        {
            // The callback is a method name string, so renaming OnScaleBackward silently breaks
            // tweened closing.
            tween.callWhenFinished = "OnScaleBackward";
            tween.Play(false);
        }
        else
        {
            OnScaleBackward();
        }
    }

    /// <summary>
    /// Acts on the given view id, not on this viewer's own SceneId.
    /// </summary>
    public virtual void UnexpectedViewClose(int viewId)
    {
          global::SceneManager.Instance.RemoveSceneId(viewId);
          global::SceneManager.Instance.RemoveScene(viewId);
    }

    public virtual void OnClose()
    {
        // Uses Unity's overloaded equality, which reports a destroyed object as null, so a close
        // on an already destroyed viewer does nothing.
        if(this != null)
        {
            OnBack();
        }
    }

    public virtual void OnRevert()
    {
        // Same tween handling as OnBack, but it finishes in OnScaleRevert, which also restores the
        // previous scene.
        UITweener tween = gameObject.GetComponent<UITweener>();
        if (tween != null&&tween.eventReceiver==gameObject)
        {
            tween.callWhenFinished = "OnScaleRevert";
            tween.Play(false);
        }
        else
        {
            OnScaleRevert();
        }
    }

	public virtual void OnHelp(){
		SceneItem item = SceneSwitchManager.instance.GetSceneItem (sceneId);
		// A help viewer opens only when this scene's switch config has non-empty help text; it
		// gets this viewer as its parent and the text to show.
		if(item!=null&&!string.IsNullOrEmpty(item.Help)){
			HelpViewer cs=SceneManager.loadScene<HelpViewer>(60054);
			cs.ParentView=this;
			cs.HelpText=item.Help;
		}

	}

	#endregion

	#region 生命周期

	protected virtual void _OnAwake()
    {
        initComponent();
    }

    protected virtual void _OnStart()
    {
        Logger.Log("SceneViewer::::OnStart::::::"+gameObject+Time.time);
    }

    protected virtual void _OnEable()
    {
		registUpdateListener ();
    }

    protected virtual void _OnDisable()
    {
		unregistUpdateListener ();
    }

    protected virtual void _OnDestroy()
    {
        // When IsCallRemove is set, removal is left to whoever set it, and the scene is not
        // removed from here.
        if(!IsCallRemove)
        {
            SceneManager.Instance.RemoveScene(this.SceneId);
        }
    }

    public virtual void _OnReset()
    {
        Debug.LogError("SceneView::::OnReset::" + gameObject + Time.time);
        setFocus();
    }
        #endregion

        #region 方法

    /// <summary>
    /// Also applies the navigation pane of a FrameWorkViewScript component, if there is one.
    /// </summary>
    protected virtual void setSceneId()
    {
        if (components!=null)
        {
            foreach (ComponentViewer componentView in components)
            {
                if (componentView != null)
                {
                    componentView.SceneId = sceneId;
                }
            }
        }
        FrameWorkViewScript fm = this.GetComponentView<FrameWorkViewScript>();

        if (fm)
        {
            // A cached task target takes priority when its first entry equals this scene id: for
            // {12, 3} on scene 12, pane 3 is selected, and for {12} alone, pane 0.
            if (GameCache.cachedSceneInfoFromTask != null && GameCache.cachedSceneInfoFromTask[0] == this.SceneId)
            {
                if (GameCache.cachedSceneInfoFromTask[0] == this.SceneId)
                {
                    if (GameCache.cachedSceneInfoFromTask.Length > 1)
                    {
                        fm.SetNavipaneIndex(GameCache.cachedSceneInfoFromTask[1]);
                    }
                    else
                    {
                        fm.SetNavipaneIndex(0);
                    }
                }
            }
            else
            {
                // Otherwise the last pane remembered for this scene is used, falling back to 0
                // when none is stored.
                byte index = 0;
                if (GameCache.SceneNavipaneIndexs.TryGetValue(this.SceneId, out index))
                {
                    fm.SetNavipaneIndex(index);
                }
                fm.SetNavipaneIndex(index);
            }
        }
    }

    /// <summary>
    /// Moves kept components under the shared cache parent and hides them, so they outlive this
    /// scene's destruction and initComponent can reuse them later through CachedComponents.
    /// </summary>
    public void keepComponent()
    {
        if(components!=null)
        {
            foreach (ComponentViewer componentView in components)
            {
                if (componentView != null && componentView.IsKeep)
                {
                    componentView.transform.parent = SceneManager.Instance.cachedComponentParent;
                    Utils.SetActive(componentView.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Walks the slots of ComponentParents; a slot whose id is 0, whose config is missing or whose
    /// prefab has no ComponentViewer leaves a null entry in components.
    /// </summary>
    private void initComponent()
    {
        if (ComponentIds != null && ComponentParents != null && ComponentParents.Length > 0 && ComponentIds.Length > 0)
        {
			int count = ComponentParents.Length;
			components = new ComponentViewer[count];
			for(int i=0;i<count;i++){
				if(ComponentIds[i]!=0){
					ComponentViewer cs = null;
					PrefabComponentManager.ComponentConfigItem item = PrefabComponentManager.instance.GetPrefabComponentConfig(ComponentIds[i]);
					if(item!=null){
						// Kept components are cached by component id, and each later scene that
						// asks for the same id takes over the one shared instance.
						if(item.Keep == 1) {
                            GameObject go;
                            if (SceneManager.Instance.CachedComponents.TryGetValue(ComponentIds[i], out go))
                            {
                                if (go != null)
                                {
                                    // A reused instance is reactivated, moved under the new
                                    // parent, switched to the parent's layer so the right camera
                                    // draws it, and reset to a zero local position and unit scale.
                                    Utils.SetActive(go, true);
                                    go.transform.parent = ComponentParents[i];
									if(go.layer!=ComponentParents[i].gameObject.layer){
										NGUITools.SetLayer(go,ComponentParents[i].gameObject.layer);
									}
                                    go.transform.localPosition = Vector3.zero;
                                    go.transform.localScale = Vector3.one;
                                    cs = go.GetComponent<ComponentViewer>();
                                }
                            }
                            else
                            {
                                go = Utils.getInst(ComponentParents[i].gameObject, Resources.Load(item.Path));
                                // The first instance of a kept component is put in the cache at
                                // once, so later scenes find it even before keepComponent has run.
                                SceneManager.Instance.CachedComponents.Add(ComponentIds[i], go);
                                cs = go.GetComponent<ComponentViewer>();
                            }
                            if (cs != null)
                            {
                                cs.IsKeep = true;
                            }
						}else{
							GameObject go = Utils.getInst(ComponentParents[i].gameObject,Resources.Load(item.Path));
							cs = go.GetComponent<ComponentViewer>();
						}
					}
					if(cs!=null){
						cs.ParentViewer=this;
						components[i]=cs;
					}
				}
			}
        }
        
    }


    #endregion

    #region 动画

    private void OnScaleForward()
    {
        
    }

    /// <summary>
    /// Setting isCallOnBack before _OnDestroy makes the later Unity OnDestroy skip a second
    /// teardown.
    /// </summary>
    private void OnScaleBackward()
    {
        
        SceneManager.RemoveSceneId(this.sceneId);
        isCallOnBack = true;
        _OnDestroy();
    }

    private void OnScaleRevert()
    {
        SceneManager.RemoveSceneId(this.sceneId);
        isCallOnBack = true;
        _OnDestroy();
        // The previous scene is restored only after this one has been removed.
        global::SceneManager.Instance.revertScene();
    }

    protected virtual void OnAnimation()
    {
        
    }
    #endregion

    #region 更新缓存
    protected virtual void registUpdateListener()
    {
        // The interfaces are checked by full name through reflection, so moving or renaming an
        // updater interface stops registration without any compile error.
        if (this.GetType().GetInterface("com.think.data.cache.package.IPackageUpdater", false) != null)
        {
            ((IManager)PackageManager.instance).regist(this as IPackageUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.task.ITaskUpdater", false) != null)
        {
            TaskManager.instance.regist(this as ITaskUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.general.IGeneralUpdater", false) != null)
        {
            GeneralManager.instance.regist(this as IGeneralUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.cd.ICDUpdater", false) != null)
        {
            ((IManager)CDTimeManager.instance).regist(this as ICDUpdater);
        }
    }
    /// <summary>
    /// Mirrors registUpdateListener, so a viewer gets cache updates only while it is enabled.
    /// </summary>
    protected virtual void unregistUpdateListener()
    {
        if (this.GetType().GetInterface("com.think.data.cache.package.IPackageUpdater", false) != null)
        {
            ((IManager)PackageManager.instance).unregist(this as IPackageUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.task.ITaskUpdater", false) != null)
        {
            TaskManager.instance.unregist(this as ITaskUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.general.IGeneralUpdater", false) != null)
        {
            GeneralManager.instance.unregist(this as IGeneralUpdater);
        }
        if (this.GetType().GetInterface("com.think.data.cache.cd.ICDUpdater", false) != null)
        {
            ((IManager)CDTimeManager.instance).unregist(this as ICDUpdater);
        }
    }
    #endregion

    #region 事件

    /// <summary>
    /// 设置场景焦点
    /// </summary>
    public virtual void setFocus(){
		// With a single UICamera the whole object gets focus; with several, the shared focus is
		// cleared and each camera takes events only from its own layer.
		UICamera[] cameras = this.gameObject.GetComponentsInChildren<UICamera>();
		if(cameras!=null){
			if(cameras.Length==1){
				CameraMaskControl.SetFocus(gameObject);
			}else{
				CameraMaskControl.SetFocus(null);
				foreach(UICamera camera in cameras){
					// 2 raised to the layer number gives that layer's mask bit; for example, layer
					// 5 gives 32.
					camera.eventReceiverMask.value=(int)Math.Pow(2,(camera.gameObject.layer));
				}
			}
		}
    }


    /// <summary>
    /// Matches the exact runtime type only, so a subclass of T is not returned; yields null when
    /// nothing matches or components were never built.
    /// </summary>
    public T GetComponentView<T>() where T: ComponentViewer
    {
        if(components!=null)
        {
            foreach(ComponentViewer componentView in components)
            {
                if (componentView != null && componentView.GetType()==typeof(T))
                {
                    return componentView as T;
                }
            }
        }
        return default(T);
    }

    /// <summary>
    /// Instantiates the prefab registered under the id beneath parent and returns its T component,
    /// or null if the instance has none.
    /// </summary>
    protected T AddComponent<T>(GameObject parent, int id) where T : Component
    {
        GameObject go = Utils.getInst(parent, PrefabComponentManager.instance.GetPrefabComponent(id));
        return go.GetComponent(typeof(T)) as T;
    }

    protected virtual void OnSwitch(int index)
    {
        
    }


    #endregion

    #region 运营提示

    protected List<TipItemPosition> tipItemPositions;

    protected List<TipScript.TipMessage> tipMessages;

    /// <summary>
    /// Tip slots are kept in the order they are registered, and the first free slot with a matching
    /// index wins.
    /// </summary>
    public void registTipItem(TipItemPosition tip)
    {
        if (tipItemPositions == null)
        {
            tipItemPositions = new List<TipItemPosition>();
        }
        tipItemPositions.Add(tip);
    }

    public void appendTip(string message, int index)
    {
        TipScript.TipMessage tm = new TipScript.TipMessage();
        tm.label = message;
        tm.index = index;
        appendTip(tm);
    }

    public void appendTip(TipScript.TipMessage message)
    {
        if (tipMessages == null)
        {
            tipMessages = new List<TipScript.TipMessage>();
        }
        // A message already queued is not added again, but the queue head is retried either way.
        if (!tipMessages.Contains(message))
        {
            tipMessages.Add(message);
        }
        activeTip();
    }

    /// <summary>
    /// Only the head of the queue is tried: if no free slot matches its index it stays in place and
    /// blocks later messages until EndTip tries again.
    /// </summary>
    private void activeTip()
    {
        if (tipMessages != null && tipMessages.Count > 0 && tipItemPositions != null && tipItemPositions.Count > 0)
        {
            TipScript.TipMessage message = tipMessages[0];
            if (activeTip(message))
            {
                tipMessages.RemoveAt(0);
            }
        }
    }

    private bool activeTip(TipScript.TipMessage message)
    {
        foreach (TipItemPosition tip in tipItemPositions)
        {
            if (tip.IsFree && tip.index == message.index)
            {
                tip.Message = message;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Slots call this when a tip finishes, to retry the queued head message.
    /// </summary>
    public void EndTip()
    {
        activeTip();
    }
    #endregion

    #region 消息

    public UIHintListResponse ResponseHint
    {
        set
        {
            SetViewTips(value);
        }
    }

    protected virtual void SetViewTips(UIHintListResponse response)
    {
        // The first response's list is adopted as the queue itself, and later responses are
        // appended to it.
        if (__listHit == null)
            __listHit = response.UiHintList;
        else
        {
            foreach(UIHintResponse r in response.UiHintList)
            {
                __listHit.Add(r);
            }
        }
        AddViewHitTips();
    }

    protected List<UIHintResponse> __listHit;

    protected virtual void AddViewHitTips()
    {
        AddViewTips(this.gameObject);
    }

    protected void AddViewTips(GameObject mParnt) {
		if(__listHit!=null&&__listHit.Count>0)
		{
			// Each call shows one hint and removes it, then schedules AddViewHitTips by name after
			// 0.5 seconds, so an overriding subclass controls the parent of every hint after the
			// first; EndViewTips runs once the queue is empty.
			AddViewTip(Param.OTHER_Tip2,mParnt,__listHit[0]);
			__listHit.RemoveAt(0);
			Invoke("AddViewHitTips",0.5f);
        }
		else
		{
			EndViewTips();
		}
    }

    /// <summary>
    /// 添加单个Hint信息。
    /// </summary>
    protected virtual void AddViewTip(int prefabsId, GameObject mParnt, UIHintResponse response)
    {
        AddViewTip2(prefabsId, mParnt, response.WarningContent);
    }
    
    public  void AddViewTip2(int prefabsId, GameObject mParnt, string msg)
    {
        // Does nothing when no prefab is registered for the id; the loaded prefab is kept in br.
        br = PrefabComponentManager.instance.GetPrefabComponent(prefabsId);
        if (br != null)
        {
            GameObject o = Utils.getInst(mParnt, br);
            Utils.SetActive(o, true);
            MoveUpAlphaTip cs = o.GetComponent<MoveUpAlphaTip>();
            if (cs != null)
            {
                cs.Msg = msg;
            }
        }
    }

	/// <summary>
	/// Takes the prefab directly instead of an id, and also colours the label.
	/// </summary>
	public void AddViewTip2(GameObject mPrfabsBoxTips, GameObject mParnt, string msg, Color color)
    {
        GameObject o = Utils.getInst(mParnt, mPrfabsBoxTips);
        Utils.SetActive(o, true);
        MoveUpAlphaTip cs = o.GetComponent<MoveUpAlphaTip>();
        if (cs != null)
        {
            cs.Msg = msg;
			cs.label.color = color;
        }
    }

    protected UnityEngine.Object br;

    protected virtual void EndViewTips() 
    { 
        
    }
    #endregion
}

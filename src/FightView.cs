/*
 * Plays back a fight record from a PlayerFightResponse as an animated battle between two sides of
 * SoliderGroup objects. Setting Response either starts a fresh playback through Init, or replays a
 * strategy fight after stashing the current normal fight, which EndFight later restores. Init
 * builds both sides from their friend maps, keeping support generals in cells 9–11 apart, and
 * OnBeginFight with its strategy-card display opens the isEndPlayLoad gate. From then on, Update
 * steps a per-action state machine, throttled by duration times speedRate, while soldier groups
 * report animation frames back through CallbackActionFrame to spawn skills. When the actions run
 * out and every harm animation is done, EndFight hides the losing side and opens the result scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.think.data;
using com.think.messages;
using com.think.manager.guide;
using com.think.manager.solider;

public class FightView : SceneViewer
{
    /// <summary>
    /// PlayerPrefs key that the hideSoliderUI setter writes, storing 1 when soldier UI is hidden
    /// and 0 otherwise.
    /// </summary>
    private const string HIDE_SOLIDER_UI_SETTING = "hideSoliderUISetting";

	public UISprite[] spriteJST;
	public GameObject soliderParent;
	public GameObject prefabFront;
	public GameObject prefabBack;
	public GameObject prefabFrontAdviser;
	public GameObject prefabBackAdviser;
	public GameObject rootSkillDeclaration;
	public GameObject prefabBackSkillDeclaration;
	public GameObject prefabFrontSkillDeclaration;
	public FightBannerScript bannerInfo;
	public iTweenGroup killBossAnim;
	public iTweenGroup killBossStartAnim;
	public UITexture cubeBackground;
	public UILabel attLable;
	public UILabel targetLabel;
    public UILabel fightIdLabel;
    public UILabel labelFightCapacity_Me;
    public UILabel labelFightCapacity_Enemy;
	/// <summary>
	/// Multiplier applied to nearly every wait in the playback, so smaller values play faster.
	/// OnSpeed halves it: 1, 0.5, 0.25, 0.125, then 0.0625, which is below 0.1 and wraps back to 1.
	/// </summary>
	public float speedRate = 1.0f;
	public float adviserFasterRate = 0.5f;
	public float waitForHarm = 0.2f;
	public float waitForResultTime = 0.1f;
	/// <summary>
	/// Pause after all harm animations of a turn finish and before actionIndex advances, scaled by
	/// speedRate.
	/// </summary>
	public float durationPerTurn = 0.025f;
	/// <summary>
	/// Minimum seconds between two state-machine steps in Update, scaled by speedRate.
	/// </summary>
	public float duration = 0.001f;
	public int frameRandom = 6;
	public FightSkillCreator skillCreator;
	public UIButtonEventScript btnSeeResult;
	public iTweenGroup itgSeeResult;

	/// <summary>
	/// Slot transforms indexed directly by cell number in initQueue, so the array must cover every
	/// soldier cell in the friend maps; slot 9 also anchors adviser groups.
	/// </summary>
	public Transform[] attackerTrans;
	public Transform[] defenderTrans;
	/// <summary>
	/// Per-cell positions handed to each group as beAttackPosition; an attacker that moves for a
	/// plain attack walks to its target's one.
	/// </summary>
	public Transform[] tempAttackerTrans;
	public Transform[] tempDefenderTrans;
	/// <summary>
	/// When assigned, soldiers spawn at these transforms and tween into their slots, and a non-null
	/// value also makes Init start in Attacker_Enter.
	/// </summary>
	public Transform[] moveStartAttackerTrans;
	public Transform[] moveStartDefenderTrans;
	public GameObject demoButton;

	/// <summary>
	/// Live soldier groups of each side, rebuilt by initQueue. Support generals in cells 9–11 get
	/// no group of their own here.
	/// </summary>
	private SoliderGroup[] fssMe;
	private SoliderGroup[] fssEnemy;
	/// <summary>
	/// Ordered actions of the fight; actionIndex advances only in Target_End or in ZhuEffectEnd.
	/// </summary>
	private List<FightActionResponse> actions;
	private int actionIndex;
	/// <summary>
	/// Current step of the Update state machine; Wait means an Invoke or a callback will move it
	/// on.
	/// </summary>
	private FightAction fightState;
	private FightActionResponse action;
	private SoliderGroup attacker;
	private SoliderGroup target;
	private List<SoliderGroup> targetList;
	public Animation shakeAnim;
	private GameObject parentSkillDeclaration;
	public bool skipSkill;
	public UILabel labelSkipSkill;
	public UILabel labelSpeedRate;
	public UISprite[] spriteAttackerBuffer;
	public UISprite[] spriteDefenderBuffer;
	
	private bool isEndFight;
	
	public Transform Resicon;
	public UISprite USicon;
	public byte zhucell;
	public int needzhucell;
	public UILabel m_Zhutips;
	public UISprite[] mUSicons;
	public GameObject[] mResicons;
	
	/// <summary>
	/// Maps a support general's Role_instance_id to its cell (9–11) for the own side; its Count
	/// also decides how many mResicons are shown at entry.
	/// </summary>
	public Dictionary<int,byte> mSelfZhuCells = new Dictionary<int, byte>();
	public int mCurZhuId;
	
	/// <summary>
	/// Role id to the icon object that is hidden once that support general joins the fight.
	/// </summary>
	public Dictionary<int,GameObject> mZhuGeneral = new Dictionary<int,GameObject>();
	public UISprite[] mEnemyUSicons;
	public GameObject[] mEnemyResicons;
	public Dictionary<int,byte> mEnemyZhuCells = new Dictionary<int, byte>();
	public Dictionary<int,GameObject> mEnemyZhuGeneral = new Dictionary<int,GameObject>();
	public int mEnemyCurZhuId;
	public bool isZhuEnemy;
	
	//cost time
	private float wfrt = 0,lastPerTurn = 0,lastWaitForHarm = 0,last = 0;
	private float lastBeFightWaitTime = 0;
	/// <summary>
	/// Update does nothing until this is set by OnBeginFight, AddAttributes or StartFight.
	/// </summary>
	private bool isEndPlayLoad = false;
	/// <summary>
	/// While true, the end-of-fight wait in Update is held back so the kill-all animation can play;
	/// delayPlayKillEnemyAll clears it 2 seconds after KillAllDefenders.
	/// </summary>
	private bool isPlayKillEnemyAll = false;
	
	private PlayerFightResponse response;
	/// <summary>
	/// Holds a normal fight while a strategy fight is replayed; EndFight swaps it back into
	/// response.
	/// </summary>
	private PlayerFightResponse tempResponse;
	
	private bool isPlayZhuEffect = true;

	private GameObject attackAdviserEffect;
	private GameObject targetAvdiserEffect;

	//军车
	public TweenPosition[] tweenPosJunChe;
	public TweenScale[] tweenScaJunChe;
	public Transform[] transJunC;
	public GameObject objJunChe;
	public FightStrategyAttributeScript[] fightStrategyAttribute;
	public UISprite[] spriteCards;

	public GameObject objAttribute;

	/// <summary>
	/// Makes OnBeginFight run only once per view.
	/// </summary>
	private bool isBegin = false;
	/// <summary>
	/// Counts how many strategy attribute maps AddAttributes displayed; zero together with no
	/// strategies on either side skips the card intro.
	/// </summary>
	private int value;
	
	/// <summary>
	/// Names of background bundles loaded through WWWManager, released by removeAsset when the view
	/// is destroyed.
	/// </summary>
	private List<string> bundleNames = new List<string>();
	
	public PlayerFightResponse Response {
		set {
			// Example: the current fight has id 5 with IsFightStrategy 0, and the new value has id
			// 7 with IsFightStrategy 1. All three tests fail, so fight 5 is stashed in
			// tempResponse and fight 7 is replayed through PlayBack. A value with the same id, or
			// one that is not a strategy fight, goes straight to Init.
			if (response == null || response.Id == value.Id || value.IsFightStrategy != 1) { //播放战斗
				response = value;
				Init();
			} else {//还原战斗 
				if (response != null && response.IsFightStrategy == 0 && response.Id != value.Id) {
					tempResponse = response;
				}
				response = value;
				PlayBack();
			}
		}
		get {
			return response;
		}
	}
	private int strategyType = -1;
	
	protected override void _OnStart()
	{
		base._OnStart ();
		// The skill creator needs a back reference to this view before any skill is spawned.
		skillCreator.FightQueue=this;
		SceneManager.Instance.PlaySound (0, true);
	}
	
	protected override void _OnDisable ()
	{
		base._OnDisable ();
	}
	
	
	/// <summary>
	/// Releases soldier textures and atlases, drops the cached fight response unless it is a
	/// strategy fight, and unloads the background bundles.
	/// </summary>
	protected override void _OnDestroy ()
	{
		//回收兵种图片
		SoliderManager.instance.clearSoliderTexture();
		SoliderManager.instance.clearAllDefenderAtlas(); 
		if(GameCache.fightResp != null && GameCache.fightResp.IsFightStrategy != 1){
			GameCache.fightResp = null;
		}
		removeAsset();
		base._OnDestroy ();
	}

	/// <summary>
	/// Resets the support-general maps before initQueue refills them with Dictionary.Add, which
	/// would throw on duplicate role ids when a fight is replayed. It then fills the labels and
	/// times the result button, rebuilds both sides and picks the starting state.
	/// </summary>
	private void Init ()
	{
		if (response != null) {
			mSelfZhuCells.Clear();
			mCurZhuId = 0;
			mEnemyZhuCells.Clear();
			mZhuGeneral.Clear();
			mEnemyZhuGeneral.Clear();
			mEnemyCurZhuId = 0;
			Utils.SetActive(soliderParent, true);
			bannerInfo.Response = response;
			loadBackground ();
			attLable.text = response.AttackerName;
			targetLabel.text = response.TargetName;
            fightIdLabel.text = Convert.ToString(response.Id);

            labelFightCapacity_Me.text = Convert.ToString(response.Attacker_fighting_capacity);
            // A target capacity of 0 is shown as "???" in a trait color instead of a number.
            if (response.Target_fighting_capacity == 0) {
				labelFightCapacity_Enemy.text = "???";
				labelFightCapacity_Enemy.color = Color_.GetTraitColor(3); 
			} else {
				labelFightCapacity_Enemy.text = Convert.ToString(response.Target_fighting_capacity);
			}
			if (response.Leader_id > 0) {
				Utils.SetActive(killBossStartAnim.gameObject, true);
				killBossStartAnim.OnStart ();
			}

			// Passed fights show the result button after 0.5 s. Other fights hide it until
			// Fight_time seconds if that is positive, and EndFight cancels any pending call.
			if (response.IsPass) {//当战斗跳过时
				Invoke ("SetActiveFightResultButton", 0.5f);
			} else {
				Utils.SetActive (btnSeeResult.gameObject, false);
				if(response.Fight_time > 0){
					Invoke ("SetActiveFightResultButton", response.Fight_time);
				}
			}

            InitHideSolderUISetting();
            initQueue ();
			actions = response.FightActionList;
			actionIndex = 0;
			// Either move-start array being assigned is enough to play the entry tween first.
			if(moveStartAttackerTrans != null || moveStartDefenderTrans != null) {
				fightState = FightAction.Attacker_Enter;
			} else {
				fightState = FightAction.Init;
			}
			isEndFight = false;
			Utils.SetActive (killBossAnim.transform.parent.gameObject, false);
			isPlayKillEnemyAll = false;
			wfrt = 0;
            // Army image sprites are set only when both sprite slots exist and the matching
            // response field was sent.
            if (spriteJST != null && spriteJST.Length > 1)
            {
                if (response.__isset.attacker_army_units_imageId)
                {
                    spriteJST[0].spriteName = response.Attacker_army_units_imageId.ToString();
                }
                if (response.__isset.target_army_units_imageId)
                {
                    spriteJST[1].spriteName = response.Target_army_units_imageId.ToString();
                }
            }
		}
	}

	private void loadBackground() {
		// Scene 101 always comes from Resources; other scenes come from a bundle when WWWManager
		// is in use and from Resources otherwise. 101 is also the fallback when a bundle fails.
		if (response.Scene == 101) {
			loadDefaultTexture(response.Scene);
		} else if (WWWManager.instance.Used) {
			StartCoroutine(loadLocalTexture(response.Scene));
		} else {
			loadDefaultTexture(response.Scene);
		}
	}
	
	/// <summary>
	/// Creates a new unlit material on each call and loads the texture at "fight/&lt;id&gt;", so
	/// bgId 3 reads "fight/3".
	/// </summary>
	private void loadDefaultTexture(int bgId) {
		string fightBg = "fight/" + bgId;
		cubeBackground.material = new Material (Shader.Find ("Unlit/Texture"));
		cubeBackground.material.mainTexture = Utils.LoadTextureAsResource (fightBg);
		resizeBackground();
	}
	
	private void removeAsset() {
		if (bundleNames.Count > 0) {
			for (int i = 0, max = bundleNames.Count; i < max; ++i) {
				WWWManager.instance.Remove(bundleNames[i]);
			}
			bundleNames.Clear();
		}
	}
	
	/// <summary>
	/// Fetches bundle "&lt;id&gt;.unity3d" (12 gives "12.unity3d"). On success the name is kept for
	/// removeAsset and the bundle's main asset becomes the texture; on error the entry is removed
	/// and scene 101 is loaded from Resources.
	/// </summary>
	private IEnumerator loadLocalTexture(int bgId) {
		string bundleName = bgId + ".unity3d";
		WWW w = WWWManager.instance.Get(bundleName);
		yield return w;
		
		if (string.IsNullOrEmpty(w.error)) {
			bundleNames.Add(bundleName);
			cubeBackground.material = new Material (Shader.Find ("Unlit/Texture"));
			cubeBackground.material.mainTexture = w.assetBundle.mainAsset as Texture2D;
			resizeBackground();
		} else {
			WWWManager.instance.Remove(bundleName);
			loadDefaultTexture(101);
		}
		
	}
	
	private void resizeBackground() {
		// For these three SdkType values the background is forced to a 1280 by 840 scale; for any
		// other value it keeps its size.
		if (GameInfo.instance.SdkType == 1037 || GameInfo.instance.SdkType == 1004 || GameInfo.instance.SdkType == 1027) {
			cubeBackground.transform.localScale = new Vector3(1280, 840, 1);
		}
	}

	private void SetActiveFightResultButton ()
	{
		Utils.SetActive (btnSeeResult.gameObject, true);
		itgSeeResult.OnStart ();
	}
	
	
	/// <summary>
	/// Opens the gate that lets Update play actions.
	/// </summary>
	private void StartFight ()
	{
		isEndPlayLoad = true;
		isEndFight = false;
	}
	
	public void EndFight ()
	{
		isEndFight = true;
		// Stops a pending result-button reveal so it cannot pop up after the result scene is
		// opened here.
		CancelInvoke("SetActiveFightResultButton");
		// Restores the stashed normal fight first, so IsSucc, the guide call and the result scene
		// below all use the restored response.
		if (tempResponse != null) {
			response = tempResponse;
			tempResponse = null;
		}
		releaseSkill();
		// The losing side's active groups are hidden, while the winning side's active groups keep
		// showing with their buffers released.
		if (response.IsSucc) {
			foreach (SoliderGroup it in fssEnemy) {
				if (Utils.IsActive (it.gameObject, true)) {
					Utils.SetActive (it.gameObject, false);
				}
			}
			foreach (SoliderGroup it in fssMe) {
				if (Utils.IsActive (it.gameObject, true)) {
					it.releaseBuffer();
				}
			}  
		} else {
			foreach (SoliderGroup it in fssMe) {
				if (Utils.IsActive (it.gameObject, true)) {
					Utils.SetActive (it.gameObject, false);
				}
			}
			foreach (SoliderGroup it in fssEnemy) {
				if (Utils.IsActive (it.gameObject, true)) {
					it.releaseBuffer();
				}
			}
		}
		GuideManager.instance.setGeneralId (response.General_id, response.IsSucc ? (byte)1 : (byte)2);
		// The first time a fight carries borrowed generals, a guide runs instead and later calls
		// OnShowResult; the PlayerPrefs key makes this happen once.
		if (response.__isset.borrowGeneralList && !PlayerPrefs.HasKey(GameCache.KEY_GENERAL_BORROW)) {
			GuideManager.instance.activeGuideFromOutside(30030, gameObject, "OnShowResult");
			PlayerPrefs.SetInt(GameCache.KEY_GENERAL_BORROW, 1);
			
		} else {
			FightResultOperationScript2 fightResult = SceneManager.loadScene<FightResultOperationScript2>(60621);
			if (fightResult) {
				fightResult.Response = response;
			}
		}
	}
	
	private void OnShowResult() {
		FightResultOperationScript2 fightResult = SceneManager.loadScene<FightResultOperationScript2>(60621);
		if (fightResult) {
			fightResult.Response = response;
		}
	}
	
	/// <summary>
	/// Destroys the current groups and re-runs Init with IsPass forced on, so the result button
	/// appears after 0.5 s.
	/// </summary>
	public void PlayBack ()
	{
		Clear ();
		response.IsPass = true;
		Init ();
	}
	
	
	
	
	/// <summary>
	/// Destroys the old groups at once and rebuilds the attacker side before the defender side.
	/// </summary>
	private void initQueue ()
	{
		
		if (fssMe != null) {
			foreach (SoliderGroup it in fssMe) {
				DestroyImmediate (it.gameObject);
			}
			fssMe = null;
		}
		if (fssEnemy != null) {
			foreach (SoliderGroup it in fssEnemy) {
				DestroyImmediate (it.gameObject);
			}
			fssEnemy = null;
		}
		
		initQueue (out fssMe, Response.AttackerFriend, soliderParent, attackerTrans,  tempAttackerTrans,  moveStartAttackerTrans, false);
		initQueue (out fssEnemy, Response.TargetFriend, soliderParent, defenderTrans,tempDefenderTrans, moveStartDefenderTrans, true);
		
	}
	
	/// <summary>
	/// Records the side's support generals in cells 9, 10 and 11, in that order, into the icon
	/// slots, then sizes the array as the map count minus the support count. It creates one group
	/// per remaining cell and finally trims the array to the groups made. Example: keys
	/// {0,1,2,9,10} on the attacker side fill icon slots 0 and 1 from cells 9 and 10 and give a
	/// three-entry array for cells 0–2.
	/// </summary>
	private void initQueue (out SoliderGroup[] fss, Dictionary<byte, FightFriendDataResponse> map, GameObject parent, Transform[] mTrans, Transform[] beAttackTrans, Transform[] moveStartTrans , bool isEnemy)
	{
		
		int count = map.Count;
		bool isFindZhu = false;
		int zhucount = 0;
		//检查是否在主将阵位
		if(!isEnemy){
			for(byte k = 9;k<12;++k){
				if(map.ContainsKey(k)){
					Utils.ChangeGeneralSpriteIcon3(mUSicons[zhucount],map[k].Icon.ToString());
					mSelfZhuCells.Add(map[k].Role_instance_id, k);
					mZhuGeneral.Add(map[k].Role_instance_id, mResicons[zhucount]);
					zhucount = zhucount + 1;
				}
			}
		}else{
			for(byte k = 9;k<12;++k){
				if(map.ContainsKey(k)){
					Utils.ChangeGeneralSpriteIcon3(mEnemyUSicons[zhucount],map[k].Icon.ToString());
					mEnemyZhuCells.Add(map[k].Role_instance_id, k);
					mEnemyZhuGeneral.Add(map[k].Role_instance_id, mEnemyResicons[zhucount]);
					zhucount = zhucount + 1;
				}
			}
		}
		
		int zhucountMe = mSelfZhuCells.Count;
		int zhucountEn = mEnemyZhuCells.Count;
		if(!isEnemy){
			if(zhucountMe == 0){
    			fss = new SoliderGroup[count];
			}else{
				fss = new SoliderGroup[count - zhucountMe];
			}
		}else{
			if(zhucountEn > 0){
				fss = new SoliderGroup[count - zhucountEn];
			}else{
				fss = new SoliderGroup[count];
			}
		}
		int k1 = 0;
		foreach (byte index in map.Keys) {
			// Cells that belong to a support general get no group here; ShowZhuEffect and
			// ZhuEffectEnd deal with them.
			if(zhucountMe > 0 && mSelfZhuCells.ContainsValue(index)){
				Debug.Log("zhuzhan ~~~~~~~~~~~~~~~~~~~~~~~~~~~ !!!!!!!");
				continue;
			}
			if(zhucountEn > 0 && mEnemyZhuCells.ContainsValue(index)){
				Debug.Log("zhuzhan ~~~~~~~~~~~~~~~~~~~~~~~~~~~ !!!!!!!");
				continue;
			}
			if (index >= 0 && index < 21) {
				Transform trans = mTrans [index];
				// With a move-start array, a cell past its length gets no group, which is why the
				// array is trimmed at the end.
				if(moveStartTrans != null){
					if(index < moveStartTrans.Length) {
						trans = moveStartTrans [index];
					} else {
						continue;
					}
				}
				string prefabPath = "Prefabs/component/fight/" + (isEnemy ? "Defender" : "Attacker");
				GameObject o = Utils.getInst (parent, Resources.Load (prefabPath),
				                              trans);
				o.name = o.name + "-" + index;

				fss [k1] = o.GetComponent<SoliderGroup> ();
				fss [k1].FightQueue = this;
				fss [k1].GroupIndex = index;
				fss [k1].isEnemy = isEnemy;
				// The cache keeps the slot's own position even when the group spawns at its
				// move-start point.
				fss [k1].CachePosition = mTrans [index].localPosition;
				fss [k1].beAttackPosition = beAttackTrans [index];
				if(moveStartTrans != null){
					fss [k1].moveEndPosition = mTrans [index];
					fss [k1].moveStartPosition = moveStartTrans [index];
				}
				FightFriendDataResponse res = map [index];
				// Marks the group whose role matches the response's boss leader id.
				fss [k1].IsLeader = res.Role_instance_id == response.Leader_id;
				
				short category = res.Category;
				short image = res.Image;
				SoliderItem item = SoliderManager.instance.getSoliderItem(category);
				fss [k1].soliderConfig = item;
                fss[k1].hideSoliderUI = mHideSoliderUI;
				fss [k1].Information = res;
				k1++;
			} else {
				// Cells 21 and above get an adviser prefab anchored at slot 9, with that slot's
				// parent activated first.
				Transform t = mTrans [9];
				Utils.SetActive (t.parent.gameObject, true);
				GameObject o = Utils.getInst (t.parent.gameObject, isEnemy ? prefabFrontAdviser : prefabBackAdviser,t);
				fss [k1] = o.GetComponent<SoliderGroup>();
				fss [k1].FightQueue = this;
				fss [k1].GroupIndex = index;
				fss[k1].isEnemy = isEnemy;
				FightFriendDataResponse res = map[index];
				fss [k1].Information = res;
				k1++;
			}
		}
		// Shrinks the array to the groups actually created, so no null entries remain for loops
		// over fssMe and fssEnemy.
		System.Array.Resize(ref fss, k1);
	}
	
	/// <summary>
	/// Refreshes an existing group with the support general's data, found through mCurZhuId in the
	/// own or enemy cell map depending on isZhuEnemy; ZhuEffectEnd uses it.
	/// </summary>
	private SoliderGroup InitZhuQueue(SoliderGroup fss, Dictionary<byte, FightFriendDataResponse> map){
		FightFriendDataResponse res = map [isZhuEnemy ? mEnemyZhuCells[mCurZhuId] : mSelfZhuCells[mCurZhuId]];
		fss.IsLeader = res.Role_instance_id == response.Leader_id;
		
		short category = res.Category;
		short image = res.Image;
		SoliderItem item = SoliderManager.instance.getSoliderItem(category);
		fss.soliderConfig = item;
		fss.hideSoliderUI = mHideSoliderUI;
		fss.Information = res;
		return fss;
	}
	
	public void OnBeginFight ()
	{
		if (isBegin) {
			return;
		}
		isBegin = true;
		if (response.Strategy_restrain > 0) {
			strategyType = response.Strategy_restrain - 1;
		} else if (response.Attacker_strategy > 0) {
			strategyType = 0;
			if (response.Target_strategy > 0) {
				strategyType = 2;
			}
		} else if (response.Target_strategy > 0) {
			strategyType = 1;
			if (response.Attacker_strategy > 0) {
				strategyType = 2;
			}
		}

        if (Response.Attacker_strategy != 0)
        {
            // The card sprite is named after the strategy id, so strategy 3 uses sprite "3".
            spriteCards[0].spriteName = Convert.ToString(Response.Attacker_strategy);
        }
        if (Response.Target_strategy != 0)
        {
            spriteCards[1].spriteName = Convert.ToString(Response.Target_strategy);
        }
        strategyType = -1;
		if (strategyType == -1) {
			isEndPlayLoad = true;
			isEndFight = false;
		} else if (strategyType >= 0 && strategyType < 2) {
			Utils.SetActive(objJunChe, true);
			Utils.SetActive(tweenPosJunChe[strategyType].gameObject, true);
			tweenPosJunChe[strategyType].from = tweenPosJunChe[strategyType].transform.localPosition;
			tweenPosJunChe[strategyType].to = transJunC[strategyType].localPosition;
			tweenPosJunChe[strategyType].Play(true);
			tweenScaJunChe[strategyType].Play(true);
		} else if (strategyType == 2) {
			Utils.SetActive(objJunChe, true);
			Utils.SetActive(tweenPosJunChe[0].gameObject, true);
			tweenPosJunChe[0].from = tweenPosJunChe[0].transform.localPosition;
			tweenPosJunChe[0].to = transJunC[0].localPosition;
			tweenPosJunChe[0].Play(true);
			tweenScaJunChe[0].Play(true);
			
			Utils.SetActive(tweenPosJunChe[1].gameObject, true);
			tweenPosJunChe[1].from = tweenPosJunChe[1].transform.localPosition;
			tweenPosJunChe[1].to = transJunC[1].localPosition;
			tweenPosJunChe[1].Play(true);
			tweenScaJunChe[1].Play(true);
		}

		AddAttributes();
	}

	private void AddAttributes(GameObject mParnt, string info, bool isAdd) {
		GameObject o = Utils.getInst(mParnt, objAttribute);
		Utils.SetActive(o, true);
		UILabel label = o.GetComponentInChildren<UILabel>();
		label.color = isAdd ? Color_.GetColor(49, 255, 49) : Color_.GetColor(255, 49, 49);
		label.text = info;
	}

	/// <summary>
	/// Fills the strategy attribute frames on both sides and counts them in value. Once the frames
	/// are labelled, playback starts at once if neither frame has a value, and otherwise one second
	/// later.
	/// </summary>
	private void AddAttributes() {
		
		//增加战车属性
		if (Response.AttackerStrategyAttributeMap != null && Response.AttackerStrategyAttributeMap.Count > 0) {
			fightStrategyAttribute[0].SetStrategyAttribute(Response.AttackerStrategyAttributeMap, true);
			value++;
		}
		if (Response.TargetStrategyAttributeMap != null && Response.TargetStrategyAttributeMap.Count > 0) {
			fightStrategyAttribute[1].SetStrategyAttribute(Response.TargetStrategyAttributeMap, true);
			value++;
		}
		
		if (Response.Strategy_restrain > 0 && Response.RestrainStrategyAttributeMap != null && Response.RestrainStrategyAttributeMap.Count > 0) {
			Dictionary<byte, int> attackMap = new Dictionary<byte, int>();
			Dictionary<byte, int> targetMap = new Dictionary<byte, int>();
			foreach (byte attrtype in Response.RestrainStrategyAttributeMap.Keys) {
				int addFloat = Response.RestrainStrategyAttributeMap[attrtype];
				// A counter split in which the side that counters gets the entries in its favour.
				// Example: with restrain 1 and a map {1:+10, 2:-5}, the attacker gets {1:10} and
				// the target gets {2:-5}; with restrain 2, negative entries go to the attacker.
				if ((addFloat > 0 && Response.Strategy_restrain == 1) || (addFloat < 0 && Response.Strategy_restrain == 2)) {
					attackMap.Add(attrtype, addFloat);
				} else {
					targetMap.Add(attrtype, addFloat);
				}
			}
			fightStrategyAttribute[0].SetStrategyAttribute(attackMap, false);
			fightStrategyAttribute[1].SetStrategyAttribute(targetMap, false);
			value++;
		}
		
		if (value == 0 && Response.Attacker_strategy == 0 && Response.Target_strategy == 0) {
			isEndPlayLoad = true;
			isEndFight = false;
		} else {
			string attackType = string.Empty;
			string targetType = string.Empty;
			// These strings carry NGUI color tags that set the label colors for countering, being
			// countered and no counter.
			string breakStr = "[00ff00][克敌]";
			string beBreakStr = "[ff0000][被克]";
			string normalStr = "[ffffff][未克制]";
			
			if (Response.Strategy_restrain == 1) {
				attackType = breakStr;
				targetType = beBreakStr;
			} else if (Response.Strategy_restrain == 2) {
				attackType = beBreakStr;
				targetType = breakStr;
			} else if (Response.Attacker_strategy != 0 && Response.Target_strategy != 0) {
				attackType = normalStr;
				targetType = normalStr;
			}
			fightStrategyAttribute[0].StartFrame (Response.Attacker_strategy_icon, attackType, Response.Attacker_strategy_name);
			fightStrategyAttribute[1].StartFrame (Response.Target_strategy_icon, targetType, Response.Target_strategy_name);

			if (fightStrategyAttribute[0].value == 0 && fightStrategyAttribute[1].value == 0) {
				StartFight ();
			} else {
				Invoke ("StartFight", 1.0f);
			}
		}
	}
	
	/// <summary>
	/// Hides both strategy car tweens.
	/// </summary>
	public void CloseStrategyCar()	{
		Utils.SetActive(tweenPosJunChe[0].gameObject, false);
		Utils.SetActive(tweenPosJunChe[1].gameObject, false);
	}
	
	/// <summary>
	/// Reached from beginAttackTarget, either directly or 0.4 times speedRate seconds later for
	/// skills. It starts the attacker's Fight animation, whose Fight_End frame comes back through
	/// CallbackActionFrame.
	/// </summary>
	public void beginAttack ()
	{
		if (isEndFight) {
			return;
		}
		fightState = FightAction.Attacker_Doing;
		if (action.SkillID > 0) {
			attacker.UseSkill = true;
			attacker.SkillName = action.SkillName;
		} else {
			attacker.UseSkill = false;
		}
		attacker.SetFightAction (FightAction.Fight);
		attacker.AttackEffect = action.AttackerEffect;
	}
	
	private void playFightAudio (byte audioIndex)
	{
	}
	
	private void beginAttackTarget ()
	{
		if (isEndFight) {
			return;
		}
		// Only plain attacks move: no skill, an AttackerEffect other than 4, and a group that says
		// it moves to attack. The group then walks to the target's beAttackPosition.
		if(action.SkillID == 0 && action.AttackerEffect != 4 && attacker.isMoveToAttack()){
			attacker.MoveTargetPosition = target.beAttackPosition.localPosition;
			attacker.IsNeedMove = true;
		}else{
			attacker.IsNeedMove = false;
		}
		if (action.SkillID > 0) {
			fightState = FightAction.Wait;
			if(!skipSkill) {
				objXiQi = skillCreator.createXiQiS(attacker);
				Invoke ("beginAttack", 0.4f * speedRate);
			} else {
				beginAttack();
			}
		} else {
			beginAttack ();
		}
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Tweens every group in cells 0–8 from its move-start point to its slot, staggered by
	/// movePersonDelay, with the own side also offset by moveAttackerDelay. Each tween calls
	/// EndEnterIn on its group when it finishes.
	/// </summary>
	void moveToEnterScene(){
		float delay = 0;
		if(moveStartDefenderTrans != null) {
			for (int i =0, max = fssEnemy.Length; i < max; ++i) {
				if(fssEnemy[i].GroupIndex >=0 && fssEnemy[i].GroupIndex < 9){
					fssEnemy[i].SetFightAction(FightAction.Move);
	        		TweenPosition tp = fssEnemy[i].GetComponent<TweenPosition>();
	        		if(tp == null) {
	        			tp = fssEnemy[i].gameObject.AddComponent<TweenPosition>();
	        		}
	        		tp.method = UITweener.Method.Linear;
	        		tp.from = fssEnemy[i].moveStartPosition.localPosition;
	        		tp.to = fssEnemy[i].moveEndPosition.localPosition;
	        		tp.duration = moveDuration;
					tp.delay = delay;
					delay += movePersonDelay;
	        		tp.eventReceiver = fssEnemy[i].gameObject;
	        		tp.callWhenFinished = "EndEnterIn";
	        		tp.Reset();
					tp.Play(true);
				}
	        }
		}
		if(moveStartAttackerTrans != null) {
			delay = 0;
			for (int i =0, max = fssMe.Length; i < max; ++i) {
				if(fssMe[i].GroupIndex >=0 && fssMe[i].GroupIndex < 9){
					fssMe[i].SetFightAction(FightAction.Move);
					TweenPosition tp = fssMe[i].GetComponent<TweenPosition>();
					if(tp == null) {
						tp = fssMe[i].gameObject.AddComponent<TweenPosition>();
					}
					tp.method = UITweener.Method.Linear;
					tp.from = fssMe[i].moveStartPosition.localPosition;
					tp.to = fssMe[i].moveEndPosition.localPosition;
					tp.duration = moveDuration;
					tp.delay = moveAttackerDelay + delay;
					delay += movePersonDelay;
					tp.eventReceiver = fssMe[i].gameObject;
					tp.callWhenFinished = "EndEnterIn";
					tp.Reset();
					tp.Play(true);
				}
			}
		}
		// With the default values this is 0.5 + 0.2 + 0.2 + 0.1 × 5 = 1.4 s, after which the state
		// returns to Init.
		Invoke("EndMoveAttacker", moveDuration + moveEndToFightDelay + moveAttackerDelay + movePersonDelay * 5);
	}
	
	void EndMoveAttacker() {
		fightState = FightAction.Init;
	}
	
	/// <summary>
	/// Timing for the adviser declaration and the entry tweens; they are read when those effects
	/// start.
	/// </summary>
	public float adviserSkillDuration = 2;
	public float moveDuration = 0.5f;
	public float moveAttackerDelay = 0.2f;
	public float moveEndToFightDelay = 0.2f;
	public float movePersonDelay = 0.1f;

    void Update ()
    {
		// temp is the real time since the previous step, and the waits of the state machine add it
		// up.
		if (isEndPlayLoad && !isEndFight && Time.time > last + duration * speedRate) {
			//cost time
			float temp = Time.time - last;
			last = Time.time;
			
			if (actions != null) {
				if (actionIndex < actions.Count) {
					switch (fightState) {
					// InitTurn loads the action and its attacker and target; an action with ByType
					// 0 sends the state to ZhuZhan instead of Attacker_Begin.
					case FightAction.Init:
						fightState = FightAction.Attacker_Begin;
						InitTurn ();
						break;
					// Runs once and stays in Wait until EndMoveAttacker sets Init; it also shows
					// one reinforcement icon per recorded support general on each side.
					case FightAction.Attacker_Enter:
						fightState = FightAction.Wait;
						moveToEnterScene();
						for(int i=0,max = mSelfZhuCells.Count;i<max;++i){
							mResicons[i].gameObject.SetActive(true);
						}
						for(int i=0,max = mEnemyZhuCells.Count;i<max;++i){
							mEnemyResicons[i].gameObject.SetActive(true);
						}
						break;
					case FightAction.Attacker_Begin:
						// If no active group matches the attacker id, the attack is skipped and
						// harm is applied at once.
						if (attacker != null) {
							createAdviserSkill ();
                        } else {
							fightState = FightAction.Target_Begin;
							lastWaitForHarm = 0;
                        }
                        break;
					case FightAction.Attacker_Doing:
						// After the attack animation ends, it waits waitForHarm × speedRate, e.g.
						// 0.2 × 0.5 = 0.1 s built up from temp, then sets anger and moves to harm.
						if (attacker.IsFightActionOver) {
							lastWaitForHarm += temp;
							if (lastWaitForHarm >= waitForHarm * speedRate) {
								lastWaitForHarm = 0;
								attacker.AngerValue = action.AttackerDander;
								fightState = FightAction.Target_Begin;
							}
						}

						break;
					case FightAction.Target_Begin:
						fightState = FightAction.Target_Doing;
						// Hands each harm entry to its group; entries whose group is not found
						// among active groups are ignored.
						foreach (HarmTargetResponse target in action.HarmTargetList) {
							SoliderGroup targetSol = GetSolider (target.TargetObjectID);
							if (targetSol != null) {
								targetSol.Harm = target;
							}
						}
						break;
					case FightAction.Target_Doing:
						bool isDone = true;
						// Any unfinished harm animation keeps the state here and resets
						// lastPerTurn, so the Target_End pause counts from the moment all are
						// done.
						foreach (HarmTargetResponse target in action.HarmTargetList) {
							SoliderGroup targetSol = GetSolider (target.TargetObjectID);
							if (targetSol != null && !targetSol.IsHarmActionOver) {
								isDone = false;
								lastPerTurn = 0;
								break;
							}
						}

						if (isDone) {
							fightState = FightAction.Target_End;
						}
						break;
					case FightAction.Target_End:
						if((lastPerTurn += temp) >= durationPerTurn * speedRate) {
							actionIndex ++;
							fightState = FightAction.Init;
						}
						break;
					case FightAction.ZhuZhan:
						// isPlayZhuEffect makes this fire once; the state stays ZhuZhan until
						// ZhuEffectEnd sets Init after the 1 s delay and the buff effect.
						if(isPlayZhuEffect){
							if(mZhuGeneral.ContainsKey(action.GeneralId)){
								m_Zhutips.gameObject.SetActive(true);
							}
							isPlayZhuEffect = false;
							Invoke ("ShowZhuEffect", 1f);
						}
						break;
					}
				}else{
					// All actions are played. It waits for the last action's harm animations and
					// any kill-all animation, then for waitForResultTime, which is not scaled by
					// speedRate, and ends the fight.
					bool isEnd = true;
					if(action != null){
						foreach(HarmTargetResponse ht in action.HarmTargetList){
							SoliderGroup targetSol = GetSolider (ht.TargetObjectID);
							if (targetSol != null && !targetSol.IsHarmActionOver){
								isEnd = false;
								break;
							}
						}                        
					}
					if(isEnd && !isPlayKillEnemyAll){
						if((wfrt += temp) >= waitForResultTime) {
							isEndFight = true;
							EndFight();
						}
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Only the attacker's Fight_End frame matters here, and it spawns the skill for the current
	/// action.
	/// </summary>
	public void CallbackActionFrame (FightAction act, int frame, bool isAttacker)
	{
		if(isEndFight) {
			return;
		}
		if (isAttacker) {
			if (act == FightAction.Fight_End) {
				createSkill();
			}
		} 
	}
	
	void createAdviserSkill(){
		// An adviser declaration plays only when both image fields are sent and positive and
		// skills are not skipped. It uses the back prefab for the own side and the front prefab
		// for the enemy, and continues after adviserSkillDuration × adviserFasterRate (2 × 0.5 = 1
		// s by default).
		if(action.__isset.image && action.__isset.skill_image && action.Image>0 && action.Skill_image > 0 && !skipSkill){
			fightState = FightAction.Wait;
			if (!attacker.isEnemy) {
				parentSkillDeclaration = Utils.getInst(rootSkillDeclaration, prefabBackSkillDeclaration);
				SkillDeclaration sd = parentSkillDeclaration.GetComponent<SkillDeclaration> ();
				sd.fasterRate = adviserFasterRate;
				sd.OnStart (action.Image, action.Skill_image);
			} else {
				parentSkillDeclaration = Utils.getInst(rootSkillDeclaration, prefabFrontSkillDeclaration);
				SkillDeclaration sd = parentSkillDeclaration.GetComponent<SkillDeclaration> ();
				sd.fasterRate = adviserFasterRate;
				sd.OnStart (action.Image, action.Skill_image);
			}
			Invoke("EndAdviserSkill", adviserSkillDuration * adviserFasterRate );
		}else{
			beginAttackTarget();
		}
	}
	
	/// <summary>
	/// Continues only if the declaration still exists. releaseSkill clears it in EndFight, so a
	/// late call after the fight ends does nothing.
	/// </summary>
	void EndAdviserSkill() {
		if(parentSkillDeclaration != null ) {
			Utils.SetActive(parentSkillDeclaration, false);
			Destroy(parentSkillDeclaration);
			parentSkillDeclaration = null;
			beginAttackTarget();
		}
	}
	/// <summary>
	/// Charge or buff effect and skill effect spawned for the current action; releaseSkill destroys
	/// them.
	/// </summary>
	GameObject objXiQi,objSkill;
	
	/// <summary>
	/// Destroys any declaration or skill effect still alive; EndFight calls it so nothing lingers
	/// over the result scene.
	/// </summary>
	public void releaseSkill () {
		if(parentSkillDeclaration != null ) {
			Utils.SetActive(parentSkillDeclaration, false);
			Destroy(parentSkillDeclaration);
			parentSkillDeclaration = null;
		}
		if(objXiQi != null ) {
			Utils.SetActive(objXiQi, false);
			Destroy(objXiQi);
			objXiQi = null;
		}
		if(objSkill != null ) {
			Utils.SetActive(objSkill, false);
			Destroy(objSkill);
			objSkill = null;
		}
	}
	
	/// <summary>
	/// Runs only for skill actions that have a target group. It shakes the scene when the target is
	/// an enemy and collects the harm groups, where a missing one stays null, for the skill
	/// creator. With skills skipped, it plays short attacker and target skill animations of 0.2 and
	/// 0.5 times speedRate instead.
	/// </summary>
	void createSkill(){
		if (isEndFight) {
			return;
		}
		if(action.SkillID > 0 && target != null) {
			if(!skipSkill){
				if(target.isEnemy){
					shakeScene();
				}
				SoliderGroup[] st = null;
				if(action.HarmTargetList != null){
					st = new SoliderGroup[action.HarmTargetList.Count];
					for(int i=0,max = action.HarmTargetList.Count;i<max;++i){
						st[i] = GetSolider(action.HarmTargetList[i].TargetObjectID);
					}
				}
				objSkill = skillCreator.CreateSK(action, attacker, target, st, defenderTrans, attackerTrans);
			} else {
				attacker.beginAttackerSkill(0.2f * speedRate);
				SoliderGroup[] st = null;
				if(action.HarmTargetList != null){
					st = new SoliderGroup[action.HarmTargetList.Count];
					for(int i=0,max = action.HarmTargetList.Count;i<max;++i){
						st[i] = GetSolider(action.HarmTargetList[i].TargetObjectID);
					}
				}
				if(st != null){
					foreach(SoliderGroup s in st) {
						s.beginTargetSkill(0.5f * speedRate); 
					}
				}
			}
		}
	}
	
	void shakeScene() {
		shakeAnim.Play("shake");
	}

	/// <summary>
	/// Used by PlayBack before Init rebuilds the groups; Destroy removes the objects at the end of
	/// the frame.
	/// </summary>
	private void Clear ()
	{
		if (fssMe != null) {
			foreach (SoliderGroup it in fssMe) {
				Destroy (it.gameObject);
			}
		}
		if (fssEnemy != null) {
			foreach (SoliderGroup it in fssEnemy) {
				Destroy (it.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Loads the current action and looks up its attacker and target among active groups; either
	/// may be null.
	/// </summary>
	private void InitTurn ()
	{
		if (actionIndex < actions.Count) {
			action = actions [actionIndex];
			attacker = GetSolider (action.AttackerObjectID);
			target = GetSolider (action.TargetObjectID);
			if(action.ByType==0){
		    	fightState = FightAction.ZhuZhan;
			}
		}
	}
	
	/// <summary>
	/// Searches the own side first and then the enemy side, only among active groups, and returns
	/// the first role-id match or null.
	/// </summary>
	private SoliderGroup GetSolider (int id)
	{
		if (fssMe != null) {
			foreach (SoliderGroup it in fssMe) {
				if (Utils.IsActive (it.gameObject) && it.Information.Role_instance_id == id) {
					return it;
				}
			}
		}
		
		if (fssEnemy != null) {
			foreach (SoliderGroup it in fssEnemy) {
				if (Utils.IsActive (it.gameObject) && it.Information.Role_instance_id == id) {
					return it;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Unlike GetSolider, this also matches inactive groups, since the support general's target may
	/// be hidden. It returns the array index through index, or 0 and null when there is no match.
	/// </summary>
	private SoliderGroup GetZhuanSolider (int id,out int index)
	{
		if(fssMe != null) {
			for(int i=0;i<fssMe.Length;++i) {
				if(fssMe[i].Information.Role_instance_id == id) {
					index = i;
					return fssMe[i];
				}
			}
		}
		index = 0;
		return null;
	}
	
	private SoliderGroup GetEnemyZhuanSolider (int id,out int index)
	{
		if(fssEnemy != null) {
			for(int i=0;i<fssEnemy.Length;++i) {
				if(fssEnemy[i].Information.Role_instance_id == id) {
					index = i;
					return fssEnemy[i];
				}
			}
		}
		index = 0;
		return null;
	}
	
	/// <summary>
	/// True only when id is the attacker of the action now being played.
	/// </summary>
	public bool isAttacker (int id)
	{
		if (action != null && action.AttackerObjectID == id) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// frame is frames per second for the active groups, so 20 gives each group a duration of 0.05
	/// s.
	/// </summary>
	public void SetFrameRandom (int frame, int frameRandom_)
	{
		frameRandom = frameRandom_;
		if (fssMe != null) {
			foreach (SoliderGroup it in fssMe) {
				if (Utils.IsActive (it.gameObject)) {
					it.frameRandom = frameRandom;
					it.duration = 1f / frame;
				}
			}
		}
		
		if (fssEnemy != null) {
			foreach (SoliderGroup it in fssEnemy) {
				if (Utils.IsActive (it.gameObject)) {
					it.frameRandom = frameRandom;
					it.duration = 1f / frame;
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the fight only after playback has started.
	/// </summary>
	private void OnResult ()
	{
		if (isEndPlayLoad) {
			EndFight ();
		}
	}
	
	
	
	/// <summary>
	/// Enemies are killed 0.6 s later, and the end-of-fight hold is lifted after 2 s so the
	/// animation can finish first.
	/// </summary>
	public void KillAllDefenders ()
	{
		Utils.SetActive (killBossAnim.transform.parent.gameObject, true);
		killBossAnim.OnStart ();
		isPlayKillEnemyAll = true;
		Invoke ("delayPlayKillEnemyAll", 2.0f);
		Invoke ("deleayKillEnemy", 0.6f);
	}
	
	private void deleayKillEnemy ()
	{
		foreach (SoliderGroup it in fssEnemy) {
			if (Utils.IsActive (it.gameObject)) {
				it.killSelf ();
			}
		}
	}
	
	private void delayPlayKillEnemyAll ()
	{
		isPlayKillEnemyAll = false;
	}
	
	
	private void OnSkipSkill ()
	{
		// The label names the next action of the toggle: "show skills" when skipping and "hide
		// skills" otherwise.
		skipSkill = !skipSkill;
		labelSkipSkill.text = skipSkill ? "显示技能" : "隐藏技能";
	}
	
	private void OnSpeed ()
	{
		speedRate /= 2;
		if (speedRate < 0.1f) {
			speedRate = 1.0f;
		}
		labelSpeedRate.text = "加速" + speedRate;
	}
	
	/// <summary>
	/// Callback named in CreateBuff. It refreshes the group at needzhucell with the support
	/// general's data, returns to Init and skips past the support action by advancing actionIndex.
	/// </summary>
	void ZhuEffectEnd(){
		isPlayZhuEffect = true;
		fightState = FightAction.Init;
		//渲染属性
		if(!isZhuEnemy){
			fssMe[needzhucell] = InitZhuQueue(fssMe[needzhucell], Response.AttackerFriend);
		}else{
			fssEnemy[needzhucell] = InitZhuQueue(fssEnemy[needzhucell], Response.TargetFriend);
		}
		actionIndex++;
	}
	
	void ShowZhuEffect () {
		m_Zhutips.gameObject.SetActive(false);
		// The support general id comes from the action. Its side is found by checking the own map,
		// then the enemy map, and the target group is found by TargetObjectID even if it is
		// inactive. The group is cleared, shown, given a buff effect that calls ZhuEffectEnd on
		// this object, and the general's icon is hidden.
		mCurZhuId = action.GeneralId;
        if (mZhuGeneral.ContainsKey(mCurZhuId)) {
			isZhuEnemy = false;
			target = GetZhuanSolider(action.TargetObjectID, out needzhucell);
			target.BufferIdList = null;
            target.DelAllSoliders();
            Utils.SetActive(target.gameObject, true);
            objXiQi = skillCreator.CreateBuff(target, action.SkillID, gameObject, "ZhuEffectEnd");
			mZhuGeneral[mCurZhuId].SetActive(false);
        }
		if (mEnemyZhuGeneral.ContainsKey(mCurZhuId)) {
			isZhuEnemy = true;
			target = GetEnemyZhuanSolider(action.TargetObjectID, out needzhucell);
			target.BufferIdList = null;
            target.DelAllSoliders();
            Utils.SetActive(target.gameObject, true);
            objXiQi = skillCreator.CreateBuff(target, action.SkillID, gameObject, "ZhuEffectEnd");
			mEnemyZhuGeneral[mCurZhuId].SetActive(false);
        }
    }

	private bool mHideSoliderUI;
	public UICheckbox chbHideSoliderUI;
	public UILabel labelHideSoliderUI;
	
	public bool hideSoliderUI {
		get {
			return mHideSoliderUI;
		}
		set {
			// Acts only on a change; the value is saved to PlayerPrefs and pushed to the active
			// groups on both sides.
			if (mHideSoliderUI != value) {
				mHideSoliderUI = value;
				PlayerPrefs.SetInt(HIDE_SOLIDER_UI_SETTING, mHideSoliderUI ? 1 : 0);
				foreach(SoliderGroup soliderGroup in fssEnemy) {
		            if(Utils.IsActive(soliderGroup.gameObject)) {
						soliderGroup.hideSoliderUI = mHideSoliderUI;
					}
				}
				foreach(SoliderGroup soliderGroup in fssMe) {
		            if(Utils.IsActive(soliderGroup.gameObject)) {
						soliderGroup.hideSoliderUI = mHideSoliderUI;
					}
				}
            }
        }
    }

    private void InitHideSolderUISetting() 
	{
    }
    
    /// <summary>
    /// Checkbox handler; the label reads "show" when the UI is hidden and "hide" otherwise.
    /// </summary>
    private void OnHideSoliderUI(bool isChecked) {
		hideSoliderUI = isChecked;
        labelHideSoliderUI.text = isChecked ? "显示" : "隐藏";
    }
}
